/*
 * Reads, counts, inserts and copies rows of region tables keyed by the region code DQDM, with
 * school rows from schoolinfo and classification rows from regionclassificationinfo. Most methods
 * build SQL text by formatting: values go through EscapeSqlValue and object names go through
 * QuoteIdentifier. Insert and CountImport bind parameters instead. When a method's global flag is
 * set, it reads from the database named by SqlHelper.DBCodeName rather than the connection's
 * current database. Many methods treat a code of "00" or an empty code as "no region filter". The
 * instance has no mutable state; RegionNamesLength is read only by SelectRegionNamesStartWith.
 */
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using IxvoLia.Unity;

namespace IxvoLia.DataAccess.Region
{
    /// <summary>
    /// 数据操作：
    /// </summary>
    public class SqlServerDALRegion : IDALRegion
    {
        /// <summary>
        /// Code prefix lengths used to walk a region code up through its ancestors. A trimmed code
        /// of length n keeps each entry ≤ n, so a 4-character code yields the prefixes of length 2
        /// and 4.
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal, so O'Neil
            // becomes O''Neil. A null value stays null, and string.Format then renders it as an
            // empty string; inside a LIKE 'x%' pattern that matches every non-null value.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将对象名(可含库名、架构名)按段加方括号分隔
        /// </summary>
        /// <param name="name">对象名</param>
        /// <returns>分隔后的对象名</returns>
        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is trimmed, stripped of one pair of existing brackets, has
            // any remaining ']' doubled and is rewrapped. For example, "mydb.dbo.[Region]" becomes
            // "[mydb].[dbo].[Region]" and "a]b" becomes "[a]]b]". A null name throws at Split.
            return string.Join(".", name.Split('.').Select(part => "[" + part.Trim().TrimStart('[').TrimEnd(']').Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// 规范排序方向
        /// </summary>
        /// <param name="order">升序(asc)或降序(desc)</param>
        /// <returns>asc 或 desc</returns>
        private static string SortOrder(string order)
        {
            // Only "desc", compared after trimming and ignoring case, maps to "desc"; everything
            // else, including null and "descending", becomes "asc". ORDER BY therefore only ever
            // receives one of these two fixed words.
            return string.Equals(order == null ? null : order.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
        }

        #region 统计数据条数 +int Count(string dqdm, bool global)
        /// <summary>
        /// 统计数据条数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否全局级</param>
        /// <returns></returns>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            string sql = string.Empty;
            if (global)
            {
                // The "db..table" form uses the default schema of the database named by
                // DBCodeName.
                sql = "select count(1) from  " + SqlHelper.DBCodeName + "..RegionInfo";
            }
            else
            {
                sql = "select count(1) from  RegionInfo";
            }

            //判断是否拥有地区代码
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }


            // A negative levelnum, the default of -1, adds no level limit. For dqdm "32" and
            // levelnum 1 the query ends with " WHERE DQDM like '32%' AND levelNum<=1".
            if (levelnum >= 0)
            {
                if (sql.Contains("WHERE"))
                {
                    sql += string.Format(" AND levelNum<={0}", levelnum);
                }
                else
                {
                    sql += string.Format(" WHERE levelNum<={0}", levelnum);
                }
            }



            //获取数据数量
            Object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            // A null or DBNull scalar is reported as 0 rather than thrown.
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }
        #endregion

        #region 统计数据条数  +int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar)
        /// <summary>
        /// 统计数据条数
        /// </summary>
        /// <param name="defaultDQDM">默认地区</param>
        /// <param name="dqdmOrdqmc">地区代码或名称</param>
        /// <param name="firstChar"></param>
        /// <param name="global">是否全局级</param>
        /// <returns></returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            string sql = string.Empty;

            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + ".." + QuoteIdentifier(tableName);
            }
            else
            {
                sql = string.Format("select count(1) from {0}", QuoteIdentifier(tableName));
            }


            //判断是否拥有地区代码
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeSqlValue(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                sql += string.Format(" where (DQDM like '{0}%' OR DQMC like '%{0}%') ", EscapeSqlValue(dqdmOrdqmc));

                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    // The SubString equality on the first Length characters acts as a prefix test.
                    // For defaultDQDM "3201" it adds " and SubString(DQDM,1,4)='3201'".
                    int Index = defaultDQDM.Length;
                    sql += string.Format(" and SubString(DQDM,1,{0})='{1}'", Index, EscapeSqlValue(defaultDQDM));
                }
            }

            if (!string.IsNullOrEmpty(firstChar))
            {
                // Every clause this method can append uses lowercase "where", so the presence test
                // decides whether the next filter opens the WHERE or continues it with "and".
                if (!sql.Contains("where"))
                {
                    // The initials are matched anywhere inside DQMCSZM, not only at its start.
                    sql += string.Format(" where DQMCSZM like '%{0}%'", EscapeSqlValue(firstChar));
                }
                else
                {
                    sql += string.Format(" and DQMCSZM like '%{0}%'", EscapeSqlValue(firstChar));
                }
            }

            // The level limit is inclusive and is only added for levelnum 0 or above.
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

            //获取数据数量
            Object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }
        #endregion

        #region 根据查询条件查询全部数据 +DataTable SelectAllDataTable(string dqdm, bool global)
        /// <summary>
        /// 根据查询条件查询全部数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            string sql = string.Empty;

            if (global)
            {

                // The aliases become the column names of the returned DataTable, so callers get
                // these display labels instead of the database column names.
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + "..RegionInfo";
            }
            else
            {


                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }


            //判断是否拥有地区代码

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // An empty code or "00" leaves the query unfiltered and returns every row of the
                // chosen table.
                sql += string.Format(" WHERE DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

        }
        #endregion

        #region 根据查询条件查询全部数据(地区代码，起始范围，结束范围) +DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        /// <summary>
        /// 根据查询条件查询全部数据(地区代码，起始范围，结束范围)
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="startlevelNumber">起始范围</param>
        /// <param name="endlevelNumber">结束范围</param>
        /// <returns>全部数据</returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            string sql = "SELECT * FROM RegionInfo";

            //判断是否拥有地区代码

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Both level bounds are inclusive. For dqdm "32", 0, 1 the query keeps codes
                // starting with "32" at levels 0 and 1; a start above the end returns no rows.
                sql += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2}", EscapeSqlValue(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                // Without a usable code, only the level range filters the rows.
                sql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

        }
        #endregion

        #region 根据查询条件查询全部数据 +DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        /// <summary>
        /// 根据查询条件查询全部数据
        /// </summary>
        /// <param name="strDqdmOrDqmc">地区代码或名称</param>
        /// <param name="global">是否查询全局表</param>
        /// <param name="strDqmcFirstChar">地区首字母</param>
        /// <returns></returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            string sql = string.Empty;
            if (global)
            {
                // The OR outside the parentheses means a row matching the initials is returned
                // even if the code and name do not match. An empty initials string adds no
                // initials test.
                sql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + "..RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", EscapeSqlValue(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSqlValue(strDqmcFirstChar)));
            }
            else
            {
                // Here the code or name must start with the term. A null term escapes to an empty
                // string, so the LIKE '%' matches every row with a non-null code or name.
                sql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", EscapeSqlValue(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSqlValue(strDqmcFirstChar)));

            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        #endregion

        #region 根据查询条件查询全部数据 +ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        /// <summary>
        /// 根据查询条件查询全部数据
        /// </summary>
        /// <param name="defaultDQDM">默认地区代码</param>
        /// <param name="dqdmOrdqmc">地区代码或名称</param>
        /// <param name="dqmcFirstChar">地区首字母</param>
        /// <param name="index">分页起始位置</param>
        /// <param name="length">页大小</param>
        /// <param name="sortColumn">要排序的列</param>
        /// <param name="order">升序(asc)或降序(desc)</param>
        /// <param name="global">是否查询全局表</param>
        ///  <param name="tableName">指定查询表</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> lstModel = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;

            StringBuilder strBuilder = new StringBuilder();

            // The defaults give a stable paging order when the caller supplies none.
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
                // ROW_NUMBER is computed after the WHERE clauses appended below, so num runs 1..n
                // over the filtered rows only; the paging wrapper then cuts a window from that
                // sequence. This global branch uses the explicit dbo schema in DBCodeName's
                // database.
                strBuilder.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {3} {4}) AS num,* FROM  {1}.dbo.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSqlValue(dqdmOrdqmc), SqlHelper.DBCodeName, QuoteIdentifier(tableName), QuoteIdentifier(sortColumn), SortOrder(order));
            }
            else
            {
                strBuilder.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {2} {3}) AS num,* FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSqlValue(dqdmOrdqmc), QuoteIdentifier(tableName), QuoteIdentifier(sortColumn), SortOrder(order));
            }

            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                strBuilder.AppendFormat(" and DQMCSZM like '%{0}%'", EscapeSqlValue(dqmcFirstChar));
            }
            // Narrows the result to the default region unless it is "00", using the same SubString
            // prefix test as the Count overload, so the two stay in step for paging.
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                int Index = defaultDQDM.Length;
                strBuilder.AppendFormat(" and SubString(DQDM,1,{0})='{1}'", Index, EscapeSqlValue(defaultDQDM));
            }

            if (levelnum > -1)
            {
                strBuilder.AppendFormat(" and levelNum<={0}", levelnum);
            }

            sql = strBuilder.ToString();
            // index is zero-based and num is one-based. Index 20 with length 10 keeps num 21
            // through 30. A length of 0 or less, or int.MaxValue, skips the wrapper and returns
            // every filtered row; the int.MaxValue case also keeps index+1+length from being
            // computed for that value.
            if (length > 0 && length != int.MaxValue)
            {
                sql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql, index + 1, index + 1 + length);

            }
            // Each row is turned into a model while the reader is open; the using block closes the
            // reader before the collection is returned.
            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dataReader.Read())
                {
                    lstModel.Add(new ModelRegionInfo(dataReader));
                }
            }
            return lstModel;
        }

        #endregion

        #region 查询全部数据(根据查询条件) + ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order)
        /// <summary>
        /// 查询全部数据(根据查询条件)
        /// </summary>
        /// <param name="index">分页起始位置</param>
        /// <param name="length">页大小</param>
        /// <param name="sortColumn">要排序的列</param>
        /// <param name="order">升序(asc)或降序(desc)</param>
        /// <param name="tableName">指定查询表</param>
        /// <returns>将数据类型设置为 ModelRegionInfo 的集合 </returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> lstModelRegionInfo = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;


            if (string.IsNullOrEmpty(sortColumn))
            {
                sortColumn = "dqdm";
            }

            if (string.IsNullOrEmpty(order))
            {
                order = "asc";
            }


            StringBuilder strBuilder = new StringBuilder();
            if (global)
            {
                // The sort column is bracket-quoted and the direction is normalised, so only a
                // column name and asc or desc reach the OVER clause.
                strBuilder.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {2} {3}) AS num,* FROM  {0}.dbo.{1}", SqlHelper.DBCodeName, QuoteIdentifier(tableName), QuoteIdentifier(sortColumn), SortOrder(order));
            }
            else
            {
                strBuilder.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1} {2}) AS num,* FROM  {0}", QuoteIdentifier(tableName), QuoteIdentifier(sortColumn), SortOrder(order));
            }

            //判断是否拥有地区代码
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Row 999999999 is always included next to the region's rows.
                strBuilder.AppendFormat(" WHERE (DQDM like '{0}%'  OR DQDM ='999999999')  ", EscapeSqlValue(dqdm));
            }

            if (levelnum > -1)
            {
                // The builder's text is inspected so the level limit either opens the WHERE clause
                // or joins the region filter with "and".
                strBuilder.Append(strBuilder.ToString().Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum));
            }

            sql = strBuilder.ToString();
            if (length > 0 && length != int.MaxValue)
            {
                // Same window arithmetic as in SelectDQDMOrDQMCOrFirstCharStartWith: rows index+1
                // up to, but not including, index+1+length.
                sql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql, index + 1, index + 1 + length);

            }
            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dataReader.Read())
                {
                    lstModelRegionInfo.Add(new ModelRegionInfo(dataReader));
                }
            }
            return lstModelRegionInfo;
        }
        #endregion 

        #region 获取地区名称(要求前两级) +List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        /// <summary>
        /// 获取地区名称(要求前两级)
        /// </summary>
        /// <param name="dqdmPex">用于查询的地区代码</param>
        /// <param name="global">是否查询全局表</param>
        /// <returns>查询的地区信息</returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            // A null or empty code returns null, while a code shorter than two characters returns
            // an empty list.
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }
            List<GenericKV<string, string>> lst = new List<GenericKV<string, string>>();
            dqdmPex = dqdmPex.Trim();
            // For "320105001" (length 9) all four lengths apply, so the query looks up "32",
            // "3201", "320105" and the full code in one round trip. For a 5-character code only 2
            // and 4 apply.
            var lens = Array.FindAll(RegionNamesLength, (i) => { return i <= dqdmPex.Length; });
            StringBuilder strsql = new StringBuilder();
            for (int i = 0; i < lens.Length; i++)
            {
                if (global)
                {
                    // Each prefix becomes one branch ending in " UNION ALL " (ten characters,
                    // including the leading and trailing spaces), so the trailing ten are cut
                    // below.
                    strsql.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + "..regioninfo WHERE dqdm='{0}'  UNION ALL ", EscapeSqlValue(dqdmPex.Substring(0, lens[i])));
                }
                else
                {
                    // UNION ALL keeps the branch results together in one result set; a prefix with
                    // no matching row simply contributes nothing.
                    strsql.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}'  UNION ALL ", EscapeSqlValue(dqdmPex.Substring(0, lens[i])));
                }
            }
            if (strsql.Length == 0)
            {
                // dqdmPex shorter than 2: no branch was appended.
                return lst;
            }
            // Removes the last " UNION ALL ".
            strsql.Length -= 10;

            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strsql.ToString()))
            {
                while (dataReader.Read())
                {
                    // Each pair is built from column 0 (DQDM) and column 1 (DQMC).
                    lst.Add(new GenericKV<string, string>(dataReader.GetString(0), dataReader.GetString(1)));
                }
            }
            return lst;
        }
        #endregion
        #region  用于查询的地区信息  +ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        /// <summary>
        /// 用于查询的地区信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否为全局查询</param>
        /// <param name="tablename">查询的表名</param>
        /// <param name="datasetName">数据集名称</param>
        /// <returns> 数据集的地区信息</returns>
        public ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo model = null;
            string strsql = string.Empty;

            // A dataset name overrides the global flag and addresses [dataset].dbo.[table].
            // Without one, global reads DBCodeName.dbo.[table] and otherwise the unqualified
            // [table] in the current database.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    strsql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + ".dbo." + QuoteIdentifier(tablename) + " WHERE DQDM='{0}' ", EscapeSqlValue(dqdm));
                }
                else
                {
                    strsql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), QuoteIdentifier(tablename));
                }
            }
            else
            {

                strsql = string.Format("SELECT * FROM {1}.dbo.{2} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), QuoteIdentifier(datasetName), QuoteIdentifier(tablename));
            }

            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strsql))
            {
                // Only the first matching row is read; null is returned when the code is not
                // found.
                if (dataReader.Read())
                {
                    model = new ModelRegionInfo(dataReader);
                }
            }
            return model;
        }
        #endregion

        /// <summary>
        ///  用于查询的地区信息
        /// </summary>
        /// <param name="dqdm">要查询的地区</param>
        /// <param name="global">是否查询公共的地区表</param>
        /// <param name="tablename">要查询的表名</param>
        /// <param name="datasetName">数据集名称</param>
        /// <returns>地区信息</returns>
        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "")
        {
            ModelRegionInfo model = null;
            string strsql = string.Empty;

            // Table selection follows the same three-way rule as Select, but the default table is
            // regionimport.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    strsql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + ".dbo." + QuoteIdentifier(tablename) + " WHERE DQDM='{0}' ", EscapeSqlValue(dqdm));
                }
                else
                {
                    strsql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), QuoteIdentifier(tablename));
                }
            }
            else
            {

                strsql = string.Format("SELECT * FROM {1}.dbo.{2} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), QuoteIdentifier(datasetName), QuoteIdentifier(tablename));
            }

            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strsql))
            {
                // As in Select, at most one row becomes a model, and a miss yields null.
                if (dataReader.Read())
                {
                    model = new ModelRegionInfo(dataReader);
                }
            }
            return model;
        }
        #region 查询所有 +List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            List<ModelRegionInfo> lst = new List<ModelRegionInfo>();
            // The row with code 999999999 is always excluded here, even when no prefix filter is
            // applied.
            string sql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";

            // A prefix filter is applied only for codes of at least two characters other than
            // "00". A one-character code lists the whole table minus that excluded row.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, EscapeSqlValue(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (dt == null || dt.Rows.Count == 0)
            {
                // An empty list rather than null is returned for a missing or empty table.
                return lst;
            }

            lst = ModelRegionInfo.DataTableToList(dt);
            return lst;
        }
        #endregion

        #region 查询地区非统计列表 +List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        /// <summary>
        /// 查询地区非统计列表
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns>地区非统计列表</returns>
        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            List<ModelRegionInfo> lst = new List<ModelRegionInfo>();
            string sql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";

            if (dqdm != "00" && dqdm.Length > 1)
            {
                // Only the first two characters are used, so "320105" lists every row starting
                // with "32", which is the whole province-level prefix rather than the given
                // region.
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, EscapeSqlValue(dqdm.Substring(0, 2)));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return lst;
            }
            lst = ModelRegionInfo.DataTableToList(dt);
            return lst;
        }
        #endregion

        /// <summary>
        /// 查询父子关系(dqdm,dqmc,levelNum)
        /// </summary>
        /// <param name="dqdm">入口地区代码</param>
        /// <param name="global">是否全局</param>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            string sql = string.Empty;
            if (global)
            {
                // Returns only code, name and level, which is enough for a caller to rebuild the
                // hierarchy from the code prefixes.
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + "..regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }
            // A blank, whitespace-only or "00" code returns the whole table.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }
            // Sorting by code places a region's rows together in code order.
            sql += " order by dqdm";

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        /// <summary>
        /// 查询父子关系(dqdm,dqmc,levelNum)
        /// </summary>
        /// <param name="dqdm">入口地区代码</param>
        /// <param name="guoluLevel">过滤级别</param>
        /// <returns></returns>
        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {
            string sql = string.Empty;   
            sql = "select DQDM, DQMC, levelNum from regioninfo";
            // guoluLevel chooses how deep the listing goes. "1" and "0" add level limits together
            // with code patterns; any other value keeps just the prefix filter.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeSqlValue(dqdm));

                if (guoluLevel == "1")
                {
                    if (dqdm.Length == 4)
                    {
                        sql += string.Format(" AND levelNum=1 OR DQDM LIKE '{0}00000%' ", EscapeSqlValue(dqdm));
                    }
                    else if (dqdm.Length == 2)
                    {
                        // For dqdm "32" the pattern '32__00000%' matches codes such as
                        // "320100000", whose last five digits are zero.
                        sql += string.Format(" AND levelNum<=1 OR DQDM LIKE '{0}__00000%' ", EscapeSqlValue(dqdm));
                    }
                }
                else if (guoluLevel == "0")
                {
                    // For dqdm "32" the pattern '320000000%' matches the code with seven trailing
                    // zeros after the two-character prefix.
                    sql += string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", EscapeSqlValue(dqdm));
                }
            }
            else if (dqdm == "00")
            {
                if (guoluLevel == "1")
                {
                    // '____00000%' matches any code whose characters 5 to 9 are zeros, for example
                    // "320100000".
                    sql += string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");
                }
                else if (guoluLevel == "0")
                {
                    // '__0000000%' matches any code whose characters 3 to 9 are zeros, for example
                    // "320000000".
                    sql += string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }
            sql += " order by DQDM";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 查询学校代码和父子关系(dqdm,xxdm,xxmc,LSGXDM,XXLBDM)
        /// </summary>
        /// <param name="dqdm">入口地区代码</param>
        /// <param name="XxdmsXzhz">学校单位代码限制</param>
        /// <param name="XxlbdmsXzhz">学校类别代码限制</param>
        /// <param name="LsgxdmsXZHZ">隶属关系代码限制</param>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null)
        {
            string sql = string.Empty;
            // "where 1=1" lets every optional filter below start with "and" whether or not an
            // earlier one was added.
            sql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM from schoolinfo where 1=1";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // Unlike the region queries, schools are matched on the exact code, not a prefix.
                sql += string.Format(" and DQDM='{0}'", EscapeSqlValue(dqdm));
            }
            // Each list is ORed within itself and ANDed with the rest.
            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> temp = new List<string>();
                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    temp.Add(string.Format(" (LSGXDM='{0}' )", EscapeSqlValue(LsgxdmsXZHZ[i])));
                }
                // For the list {"A","B"} this appends "  and ( (LSGXDM='A' ) or  (LSGXDM='B' ))".
                sql += string.Format("  and ({0})", string.Join(" or ", temp));
            }
            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> temp = new List<string>();
                for (int i = 0; i < XxlbdmsXzhz.Count; i++)
                {
                    temp.Add(string.Format(" XXLBDM='{0}' ", EscapeSqlValue(XxlbdmsXzhz[i])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", temp));
            }
            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> temp = new List<string>();
                for (int i = 0; i < XxdmsXzhz.Count; i++)
                {
                    temp.Add(string.Format(" XXDM='{0}' ", EscapeSqlValue(XxdmsXzhz[i])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", temp));
            }
            sql += " order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        #region 获取地区级别  +int GetLevelNum(string dqdm, bool global = false)
        /// <summary>
        /// 获取地区级别
        /// </summary>
        /// <param name="dqdm">查参数</param>
        /// <param name="global">是否查询公共数据库</param>
        /// <returns>地区层级，异常-2，全国-1，省级0，市级1，县级(区)2</returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // Blank input returns -2 and "00" returns -1 without any query being run.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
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
                sql = string.Format("select levelNum from " + SqlHelper.DBCodeName + "..regioninfo where dqdm='{0}'", EscapeSqlValue(dqdm));
            }
            else
            {
                sql = string.Format("select levelNum from regioninfo where dqdm='{0}'", EscapeSqlValue(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // Exactly one row is required; no row or several rows leave the result at -2.
            if (dt != null && dt.Rows.Count == 1)
            {
                levelNum = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return levelNum;
        }
        #endregion

        #region 通过dqdm查询dqmc +string SelectDQMC(string dqdm)
        /// <summary>
        /// 通过dqdm查询dqmc
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns> 地区名称</returns>
        public string SelectDQMC(string dqdm)
        {
            string DQMC = string.Empty;

            // TOP 1 keeps the lookup to a single name even if the code appears more than once.
            string strSql = string.Format("select TOP 1 DQMC from  RegionInfo where DQDM='{0}' ", EscapeSqlValue(dqdm));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);

            // A null table yields null, while a found table with no row yields an empty string, so
            // callers can tell the two apart.
            if (dt == null) return null;
            DataSet ds = dt.DataSet;
            if (dt.Rows.Count > 0)
            {
                DQMC = dt.Rows[0]["DQMC"].ToString();
            }

            return DQMC;
        }
        #endregion

        #region 模糊查询 +Dictionary<string, string> FuzzyQueryDQMC(string dqdm)
        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public Dictionary<string, string> FuzzyQueryDQMC(string dqdm)
        {
            Dictionary<string, string> dicDQMC = new Dictionary<string, string>();

            string DQMC = string.Empty;
            string DQDM = string.Empty;
            // The code is a prefix, so all descendants of the given region are collected. A null
            // code escapes to an empty pattern and collects every row.
            string strSql = string.Format("select DQMC,DQDM from  RegionInfo where DQDM LIKE '{0}%'", EscapeSqlValue(dqdm));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);

            if (dt == null) return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DQDM = dt.Rows[i]["DQDM"].ToString();
                DQMC = dt.Rows[i]["DQMC"].ToString();

                // Keys are names and values are codes. When several regions share a name, the
                // first row read keeps the entry and later ones are skipped, which avoids the
                // duplicate-key exception from Add.
                if (!dicDQMC.ContainsKey(DQDM) && !dicDQMC.ContainsKey(DQMC))
                {
                    dicDQMC.Add(DQMC, DQDM);
                }
            }
            return dicDQMC;
        }
        #endregion
        #region 通过dqmc,ShiJidqdm查询dqdm +string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc)

        public string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc)
        {
            string DQDM = string.Empty;

            // The subquery restricts candidates to codes under the given province or city at
            // levels below 3. Without an ORDER BY, the first row returned is whatever order the
            // server produces.
            string strSql = string.Format("select DQDM from  RegionInfo where DQMC='{0}' and DQDM in(SELECT DQDM from RegionInfo where DQDM LIKE '{1}%' and levelNum<3) ", EscapeSqlValue(dqmc), EscapeSqlValue(ShengOrShiDQDM));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);

            if (dt.Rows.Count > 0)
            {
                DQDM = dt.Rows[0]["DQDM"].ToString();
            }
            return DQDM;
        }
        #endregion
        #region 通过dqmc,ShiJidqdm查询dqdm +string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        /// <summary>
        /// 通过dqmc,ShiJidqdm查询dqdm
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="ShiJidqdm">市级地区代码</param>
        /// <param name="strdqdm"></param>
        /// <returns>查询的地区代码</returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            string DQDM = string.Empty;

            // Trimming makes surrounding spaces in the name irrelevant; a null name throws here.
            dqmc = dqmc.Trim();

            string strSql = string.Empty;
            // With "00" the name is searched in the whole table; otherwise only codes starting
            // with strdqdm are considered.
            if (strdqdm == "00")
            {
                strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeSqlValue(dqmc));
            }
            else
            {
                strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", EscapeSqlValue(dqmc), EscapeSqlValue(strdqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);

            bool isCorrect = false;
            if (dt != null)
            {
                // Resolution order: a single match is taken as is. Otherwise the first row under
                // the given city code is taken, and failing that, the first row under the city
                // code's two-character prefix. For "Chaoyang" matching "110105000" and "220104000"
                // with ShiJidqdm "2201", the second code is returned.
                if (dt.Rows.Count == 1)
                {
                    DQDM = dt.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            isCorrect = true;
                            DQDM = dt.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    }

                    if (!isCorrect)
                    {
                        //有可能读取到的地市级代码数据不在库里
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                isCorrect = true;
                                DQDM = dt.Rows[i]["DQDM"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Several matches, or none, without a city code to tell them apart, give an
                    // empty string.
                    return string.Empty;
                }
            }
            return DQDM;
        }
        #endregion

        #region 通过dqmc查询dqdm +string SelectDQDM(string dqmc, string ShiJidqdm)
        /// <summary>
        /// 通过dqmc查询dqdm
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="ShiJidqdm">市级地区代码</param>
        /// <returns>查询的地区代码</returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm)
        {
            string DQDM = string.Empty;

            dqmc = dqmc.Trim();
            // Same resolution as the three-argument overload, but the name is always searched in
            // the whole table.
            string strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeSqlValue(dqmc));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);

            bool isCorrect = false;
            if (dt != null)
            {
                // A single name match needs no city code; several or none fall through to the
                // city-code tests.
                if (dt.Rows.Count == 1)
                {
                    DQDM = dt.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            isCorrect = true;
                            DQDM = dt.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    }

                    if (!isCorrect)
                    {
                        //有可能读取到的地市级代码数据不在库里
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                isCorrect = true;
                                DQDM = dt.Rows[i]["DQDM"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // An empty string signals an ambiguous or missing name when no city code was
                    // given.
                    return string.Empty;
                }
            }
            return DQDM;
        }
        #endregion
        #region 插入一条数据 +bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="model">表的数据对象模型</param>
        /// <param name="datatableName">要插入的地区表</param>
        /// <returns> 是否成功</returns>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            if (!string.IsNullOrEmpty(datasetName))
            {
                // A dataset name becomes "[name]." so the target reads [name].dbo.[table]. Without
                // one, it is "dbo.[table]" in the current database.
                datasetName = QuoteIdentifier(datasetName) + ".";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}dbo.{1} (", datasetName, QuoteIdentifier(datatableName));

            strSql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");

            strSql.Append(") values (");

            strSql.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ");

            strSql.Append(") ");

            // The parameters are filled by array position below, so this order must stay in step
            // with the assignments that follow.
            SqlParameter[] parameters ={
                        new SqlParameter("@LPTK", SqlDbType.VarChar,20),
                        new SqlParameter("@ZYSQ", SqlDbType.VarChar,20),
                        new SqlParameter("@SFZDY",SqlDbType.VarChar, 1),
                        new SqlParameter("@levelNum",SqlDbType.TinyInt, 6),
                        new SqlParameter("@Ver", SqlDbType.BigInt,20),
                        new SqlParameter("@Updater", SqlDbType.VarChar, 20),
                        new SqlParameter("@UpdateTime",SqlDbType.DateTime),
                        new SqlParameter("@Tel", SqlDbType.VarChar, 13),
                        new SqlParameter("@DQDM", SqlDbType.VarChar, 9),
                        new SqlParameter("@DQMC",  SqlDbType.VarChar, 100),
                        new SqlParameter("@DQMCSZM",  SqlDbType.VarChar, 50),
                        new SqlParameter("@XZQH", SqlDbType.VarChar, 20),
                        new SqlParameter("@JJSX", SqlDbType.VarChar, 20),
                        new SqlParameter("@GMLQ", SqlDbType.VarChar, 20),
                        new SqlParameter("@BJSX", SqlDbType.VarChar, 20),
                        new SqlParameter("@SXMZ", SqlDbType.VarChar, 20)
            };
            parameters[0].Value = model.LPTK;
            parameters[1].Value = model.ZYSQ;
            parameters[2].Value = model.SFZDY;
            parameters[3].Value = model.levelNum;
            parameters[4].Value = model.Ver;
            parameters[5].Value = model.Updater;
            // Only the date part is passed, formatted as text, so the time of day is dropped from
            // the stored value.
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


            // Runs inside the caller's transaction; success means at least one row was inserted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
        #endregion



        #region 用于同步地区信息  +void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        /// <summary>
        /// 用于同步地区信息
        /// </summary>
        /// <param name="TargetDBName"> 目标数据库</param>
        /// <param name="dqdm"> 地区代码</param>
        /// <param name="regionTableName"> 地区表名，默认regionInfo</param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            string strSql = string.Empty;

            string strwhere = string.Empty;

            // A null or empty code, or any code starting with "00", copies the whole region table
            // from DBCodeName's database into the target.
            if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
            {
                // Both column lists name the same twenty columns in the same order, so each value
                // lands in its matching target column.
                strSql = string.Format("insert into {0}.dbo.{2} ([DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN]) select [DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.{2}", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, QuoteIdentifier(regionTableName));
            }
            else
            {
                // Only the two-character prefix is kept, so "320105" copies every row starting
                // with "32" plus the 999999999 row.
                if (dqdm.Length > 2)
                {
                    dqdm = dqdm.Substring(0, 2);
                }

                strSql = string.Format("insert into {0}.dbo.{3} ([DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN]) select [DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSqlValue(dqdm), QuoteIdentifier(regionTableName));
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }
        #endregion

        #region 用于同步地区信息 +void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index)
        /// <summary>
        /// 用于同步地区信息
        /// </summary>
        /// <param name="TargetDBName">目标数据库</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="regionTableName"> 地区表名，默认regionInfo</param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index)
        {
            string strSql = string.Empty;
            string strwhere = string.Empty;

            // Copying only proceeds when regionTableName exists as a table in the connection's
            // current database, as reported by SysObjects.
            string checkTable = string.Format("SELECT * FROM dbo.SysObjects WHERE ID = object_id(N'{0}') AND OBJECTPROPERTY(ID, 'IsTable') = 1", EscapeSqlValue(regionTableName));

            if (SqlHelper.DataBaseHelper.GetDataTable(checkTable).Rows.Count > 0)
            {
                // Adds each ancestor in two-character steps. For "3201" the loop runs twice and
                // appends " OR dqdm='00' OR dqdm='32' OR dqdm='3201'"; a 9-character code gives
                // prefixes of 2, 4, 6 and 8 characters. Codes of two characters or fewer add
                // nothing.
                if (dqdm.Length > 2)
                {
                    strwhere += " OR dqdm='00' ";

                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        strwhere += string.Format(" OR dqdm='{0}'", EscapeSqlValue(dqdm.Substring(0, (i + 1) * 2)));
                    }

                }

                // "select *" copies columns by position, so the source and target tables must have
                // the same column layout.
                strSql = string.Format("insert into {0}.dbo.{3} select * from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSqlValue(dqdm), QuoteIdentifier(regionTableName));

                strSql += strwhere;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }
        }
        #endregion

        #region 查询同级别地区信息 +ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        /// <summary>
        /// 查询同级别地区信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelnum">地区级别</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            ObservableCollection<ModelRegionInfo> lstRegion = new ObservableCollection<ModelRegionInfo>();

            // Returns the regions under the prefix at exactly one level, ordered by code.
            string sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum={1} order by dqdm", EscapeSqlValue(dqdm), levelnum);
            using (DbDataReader dataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dataReader.Read())
                {
                    lstRegion.Add(new ModelRegionInfo(dataReader));
                }
            }
            return lstRegion;
        }
        #endregion

        #region 查询地区信息(本级别以上，不含本级) +DataTable SelectBydqdmlevel(string dqdm, int levelnum)

        /// <summary>
        /// 查询地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            ObservableCollection<ModelRegionInfo> lstRegion = new ObservableCollection<ModelRegionInfo>();
            string sql = null;
            // "00" drops the prefix and lists every region at or above the given depth.
            if (dqdm == "00")
            {
                // The level test is inclusive, so rows at levelnum itself are part of the result.
                sql = string.Format("SELECT * FROM RegionInfo WHERE levelNum<={0} order by dqdm", levelnum);
            }
            else
            {
                sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm", EscapeSqlValue(dqdm), levelnum);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        #endregion
        #region  查询行政区划的BS  +DataTable SelectDQBS(List<string> dqdms)
        /// <summary>
        /// 查询行政区划的BS
        /// </summary>
        /// <param name="dqdms"></param>
        /// <returns></returns>
        public DataTable SelectDQBS(List<string> dqdms)
        {
            // A null or empty list returns null and no query is run.
            if (dqdms == null || dqdms.Count == 0)
            {
                return null;
            }
            string where = string.Empty;
            for (int i = 0; i < dqdms.Count; i++)
            {
                dqdms[i] = string.Format("dqdm='{0}'", EscapeSqlValue(dqdms[i]));
            }
            where = string.Join(" or ", dqdms);
            // The CASE picks the identifier column that matches each row's level: educ for -1,
            // prov for 0, city for 1 and coun for 2. Rows at other levels, or whose chosen column
            // is null, give NULL and are filtered out.
            string strSql = string.Format("select (case levelnum when -1 then educ when 0 then prov when 1 then city when 2 then coun end) as dqbs from regioninfo where (case levelnum when -1 then educ when 0 then prov when 1 then city when 2 then coun end) is not null and ({0})", where);
            // Uses the single-argument GetDataTable overload with the text query.
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }
        #endregion

        #region  查询行政区划的BS  +DataTable SelectDQBS(string dqdm)
        public DataTable SelectDQBS(string dqdm)
        {
            // Null or empty input returns null without a lookup.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string where = string.Empty;
            // The level is read from the local table. For -2 or any unlisted level, null is
            // returned as for an empty code.
            int level = GetLevelNum(dqdm);
            switch (level)
            {
                // "00" reaches this case because GetLevelNum maps it to -1 without a query, and
                // only the level -1 rows are then selected.
                case -1:
                    where = " levelnum=-1 ";
                    break;
                case 0:
                    where = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeSqlValue(dqdm));
                    break;
                // A level-1 code also selects its two-character province prefix. For "3201" the
                // clauses cover "3201", "32" and the level -1 rows.
                case 1:
                    where = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // A level-2 or level-3 code ending in seven zeros is treated like a city and
                    // selects itself and its two-character prefix. Otherwise the four-character
                    // prefix is added as well, so "320105000" covers "320105000", "3201" and "32".
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        where = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        where = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 4)), EscapeSqlValue(dqdm.Substring(0, 2)));
                    }
                    break;
                default:
                    return null;
            }

            // The combined OR list returns the classification rows of the region and its ancestors
            // along with the level -1 rows.
            string strSql = string.Format("select levelnum,CLASSIFICATION from regionclassificationinfo where {0} ", where);

            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }
        #endregion

        /// <summary>
        /// No SQL is run here; the element comes from RegionHelper.GetElement under the key
        /// "regionclassificationinfo".
        /// </summary>
        public System.Xml.Linq.XElement SelectAllRegionclassificationinfo()
        {
            return RegionHelper.GetElement("regionclassificationinfo");
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="dqmc"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllByDQMC(string dqmc)
        {
            System.Collections.Generic.List<ModelRegionInfo> lst = new System.Collections.Generic.List<ModelRegionInfo>();
            string sql = "select * from regioninfo";

            // Null or whitespace input returns the whole table; otherwise the text is matched as a
            // prefix of either the name or the code.
            if (!string.IsNullOrWhiteSpace(dqmc))
            {
                sql = string.Format("{0} Where DQMC LIKE '{1}%' or DQDM LIKE '{1}%' ", sql, EscapeSqlValue(dqmc));
            }

            System.Data.DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sql);

            if (dt == null || dt.Rows.Count == 0)
            {
                // An empty list rather than null is returned when nothing matches.
                return lst;
            }

            lst = ModelRegionInfo.DataTableToList(dt);
            return lst;
        }
        /// <summary>
        /// How many times the region's code package was handed out (regionimport), in the code database
        /// when global, else in the current one; the package check refuses a package counted 0 times.
        /// </summary>
        public int CountImport(string dqdm, bool global)
        {
            // Only this query and Insert bind the code as a parameter instead of placing escaped
            // text in the SQL.
            string sql = (global ? "select count(1) from " + SqlHelper.DBCodeName + "..regionimport" : "select count(1) from regionimport") + " WHERE DQDM = @DQDM";
            // count(1) always yields one row, so the scalar converts directly to the number of
            // matching rows.
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, SqlHelper.DataBaseHelper.CreateParameter("@DQDM", dqdm)));
        }
    }

}
