/*
 * Builds SQL Server text queries against region tables (RegionInfo unless a table name is passed)
 * and runs them through SqlHelper.DataBaseHelper, returning counts, DataTables, ModelRegionInfo
 * collections, name/code pairs or single codes. Codes in DQDM nest by prefix, so a filter such as
 * DQDM like '37%' selects a region and everything beneath it, and most methods treat an empty code
 * or "00" as "no code filter". When global is true the table is read from the database named by
 * SqlHelper.DBCodeName using the "db..table" form. Text values spliced into SQL pass through
 * EscapeLiteral, sort input is checked by IsSortClause, and Insert alone uses SqlParameters. The
 * only shared state is the RegionNamesLength prefix table used by SelectRegionNamesStartWith.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Beldevo.DataAccess.Region
{
    /// <summary>
    /// 地区信息 SqlServer数据访问类。
    /// </summary>
    public class SqlServerDALRegion : IDALRegion
    {


        #region IDALRegion 成员

        /// <summary>
        /// Counts rows, optionally under a code prefix and up to a level; for dqdm "37" and
        /// levelnum 2 the query ends "WHERE DQDM like '37%' AND levelNum&lt;=2". A null or DBNull
        /// scalar becomes 0.
        /// </summary>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            string sql = string.Empty;
            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + "..RegionInfo";
            }
            else
            {
                sql = "select count(1) from  RegionInfo";
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", EscapeLiteral(dqdm));
            }
            if (levelnum >= 0)
            {
                // The case-sensitive Contains("WHERE") decides between AND and WHERE, so it must
                // match the uppercase keyword written on the line above.
                sql += sql.Contains("WHERE") ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (obj != null && obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else
                return 0;
        }

        /// <summary>
        /// Counts rows for a search box: a code prefix or name fragment, limited to the caller's
        /// own code subtree, plus an optional initials filter and maximum level; an empty tableName
        /// is not guarded.
        /// </summary>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            string sql = string.Empty;
            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + ".." + tableName;
            }
            else
            {
                sql = string.Format("select count(1) from {0}", tableName);
            }

            //如果dqdm为 "00"与''，则需要查询的为最高级的地区，即为 '00' 地区。
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeLiteral(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))//如果 dqdm 不为空，则需要模糊查询
            {
                // Example: dqdmOrdqmc "01" with defaultDQDM "37" yields where (DQDM like '01%' OR
                // DQMC like '%01%') and SubString(DQDM,1,2)='37'.
                sql += string.Format(" where (DQDM like '{0}%' OR DQMC like '%{0}%') ", EscapeLiteral(dqdmOrdqmc));
                //查询当前管辖权限及下级
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    int num = defaultDQDM.Length;
                    // Comparing the first Length characters of DQDM to the default code is the
                    // same subtree test as a prefix LIKE, applied on top of the search match.
                    sql += string.Format(" and SubString(DQDM,1,{0})='{1}'", num, EscapeLiteral(defaultDQDM));
                }
            }

            //如果名称首字母不为空，则需要模糊查询
            if (!string.IsNullOrEmpty(firstChar))
            {
                // This and the levelNum check below look for lowercase "where" because that is the
                // keyword case this method writes; Contains is case-sensitive.
                if (!sql.Contains("where"))
                {
                    sql += string.Format(" where DQMCSZM like '%{0}%'", EscapeLiteral(firstChar));
                }
                else
                {
                    sql += string.Format(" and DQMCSZM like '%{0}%'", EscapeLiteral(firstChar));
                }
            }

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
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            if (obj != null && obj != DBNull.Value)
                return Convert.ToInt32(obj);
            else
                return 0;
        }

        /// <summary>
        /// 根据输入的地区代码查询所有下级地区的datatable
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否全局</param>
        /// <returns>所有下级地区的datatable</returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            DataTable table = null;
            string sql = string.Empty;

            if (global)
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + "..RegionInfo";
            }
            else
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", EscapeLiteral(dqdm));
            }

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return table;
        }

        /// <summary>
        /// 查询记录集合
        /// </summary>
        /// <param name="dqdm">地区代码前缀</param>
        /// <param name="startlevelNumber">层级开始的数字</param>
        /// <param name="endlevelNumber">层级结束的数字</param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            string sql = "SELECT * FROM RegionInfo";
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2}", EscapeLiteral(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                sql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        /// <summary>
        /// 根据输入的地区代码和地区名称以及地区名称首字母模糊查询所有信息的datatable
        /// </summary>
        /// <param name="strDqdmOrDqmc">地区代码或者地区名称</param>
        /// <param name="strDqmcFirstChar">地区名称首字母</param>
        /// <returns>datatable</returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            DataTable table = null;
            string sql = string.Empty;

            if (global)
            {
                // A null search text formats as empty, giving DQDM like '%', which matches every
                // non-null code.
                sql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + "..RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", EscapeLiteral(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeLiteral(strDqmcFirstChar)));
            }
            else
            {
                sql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", EscapeLiteral(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeLiteral(strDqmcFirstChar)));
            }

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return table;
        }


        /// <summary>
        /// 根据输入的地区代码和地区名称以及包括地区名称首字母的地区名称模糊查询所有信息的地区集合
        /// </summary>
        /// <param name="dqdmOrdqmc">地区代码或者地区名称</param>
        /// <param name="dqmcFirstChar">地区名称首字母</param>
        /// <param name="index">分页起始位置</param>
        /// <param name="length">分页数据量</param>
        /// <param name="global">是否全局</param>
        /// <returns>地区信息类的集合</returns>
        public ObservableCollection<Model._2015.ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<Model._2015.ModelRegionInfo> collection = new ObservableCollection<Model._2015.ModelRegionInfo>();

            string sql = string.Empty;
            if (global)
            {
                // Placeholder {0} is the search text and is reused for both DQDM and DQMC;
                // tableName is inserted as written.
                sql = string.Format("SELECT * FROM  {1}..{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeLiteral(dqdmOrdqmc), SqlHelper.DBCodeName, tableName);
            }
            else
            {
                sql = string.Format("SELECT * FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeLiteral(dqdmOrdqmc), tableName);
            }
            //如果名称首字母不为空，则需要模糊查询
            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                sql += string.Format(" and DQMCSZM like '%{0}%'", EscapeLiteral(dqmcFirstChar));
            }
            //查询当前管辖权限及下级
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                int num = defaultDQDM.Length;
                sql += string.Format(" and SubString(DQDM,1,{0})='{1}'", num, EscapeLiteral(defaultDQDM));
            }

            if (levelnum > -1)
            {
                sql += string.Format(" and levelNum<={0}", levelnum);
            }

            // orderBy stays null unless IsSortClause accepts the pair, so an invalid sort silently
            // falls back to DQDM when paging or to no ORDER BY otherwise.
            string orderBy = IsSortClause(sortColumn, order) ? string.Format("{0} {1}", sortColumn.Trim(), order.Trim()) : null;
            // Paging runs when both index and length are non-negative; index 20, length 10 keeps
            // row numbers 21 to 30, and length 0 returns an empty page. The long cast keeps
            // index+length from overflowing int.
            if (index >= 0 && length >= 0)
            {
                sql = string.Format("SELECT * FROM (SELECT ROW_NUMBER() OVER(ORDER BY {0}) AS num,* FROM ({1}) t) p WHERE p.num>{2} AND p.num<={3} ORDER BY p.num", orderBy ?? "DQDM", sql, index, (long)index + length);
            }
            else if (orderBy != null)
            {
                sql += " ORDER BY " + orderBy;
            }

            // Each row is materialised through the ModelRegionInfo reader constructor while the
            // reader is open; the using block disposes the reader even if that constructor throws.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    collection.Add(new Model._2015.ModelRegionInfo(reader));
                }
            }

            return collection;
        }



        /// <summary>
        /// 根据输入的地区代码所有信息集合
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="index">分页起始位置</param>
        /// <param name="length">分页数据量</param>
        /// <returns>地区集合</returns>
        public ObservableCollection<Model._2015.ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<Model._2015.ModelRegionInfo> collection = new ObservableCollection<Model._2015.ModelRegionInfo>();

            string sql = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (global)
            {
                sb.AppendFormat("SELECT * FROM  {0}..{1}", SqlHelper.DBCodeName, tableName);
            }
            else
            {
                sb.AppendFormat("SELECT * FROM  {0}", tableName);
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sb.AppendFormat(" WHERE (DQDM like '{0}%'  OR DQDM ='999999999')  ", EscapeLiteral(dqdm));
            }

            if (levelnum > -1)
            {
                // The builder is flattened just to test for the uppercase WHERE written above,
                // which picks AND or WHERE for the level filter.
                sb.Append(sb.ToString().Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum));
            }

            string orderBy = IsSortClause(sortColumn, order) ? string.Format("{0} {1}", sortColumn.Trim(), order.Trim()) : null;
            // Here paging runs only for a positive length, so length 0 or a negative length
            // returns the whole filtered set, sorted if a valid sort was given.
            if (length > 0)
            {
                // The ROW_NUMBER wrapper is inserted at the front and its closing text appended,
                // turning the built query into the inner derived table t.
                sb.Insert(0, string.Format("SELECT * FROM (SELECT ROW_NUMBER() OVER(ORDER BY {0}) AS num,* FROM (", orderBy ?? "DQDM"));
                sb.AppendFormat(") t) p WHERE p.num>{0} AND p.num<={1} ORDER BY p.num", index, (long)index + length);
            }
            else if (orderBy != null)
            {
                sb.Append(" ORDER BY " + orderBy);
            }

            sql = sb.ToString();
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    collection.Add(new Model._2015.ModelRegionInfo(reader));
                }
            }

            return collection;
        }

        /// <summary>
        /// 根据输入的地区代码查询其各级上级地区（包括自身）的代码和名称
        /// </summary>
        /// <param name="dqdmPex">地区代码</param>
        /// <returns></returns>
        public List<IxvoLia.Unity.GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            if (string.IsNullOrEmpty(dqdmPex)) return null;

            List<IxvoLia.Unity.GenericKV<string, string>> regionDic = new List<IxvoLia.Unity.GenericKV<string, string>>();

            dqdmPex = dqdmPex.Trim();
            // Example: "370102001" (length 9) keeps lengths 2, 4, 6, 9 and queries "37", "3701",
            // "370102", "370102001"; "3701" keeps only 2 and 4. Input shorter than 2 leaves the
            // array empty.
            int[] subCityLength = Array.FindAll(RegionNamesLength, i => i <= dqdmPex.Length);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < subCityLength.Length; i++)
            {
                if (global)
                {
                    sb.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + "..regioninfo WHERE dqdm='{0}'  UNION ALL ", EscapeLiteral(dqdmPex.Substring(0, subCityLength[i])));
                }
                else
                {
                    sb.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}'  UNION ALL ", EscapeLiteral(dqdmPex.Substring(0, subCityLength[i])));
                }
            }
            // With no prefixes there is nothing to query, so an empty list is returned.
            if (sb.Length == 0) return regionDic;
            if (sb.Length >= 0)
            {
                //删除多余的
                sb.Length -= 10;
            }

            DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString());
            try
            {
                while (reader.Read())
                {
                    // A prefix with no matching row simply contributes nothing, so the list can be
                    // shorter than the prefix count; GetString expects non-null DQDM and DQMC
                    // values.
                    regionDic.Add(new IxvoLia.Unity.GenericKV<string, string>(reader.GetString(0), reader.GetString(1)));
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            return regionDic;
        }

        /// <summary>
        /// 根据地区代码查询地区信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public Model._2015.ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            Model._2015.ModelRegionInfo model = null;
            string sql = string.Empty;
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    // This branch joins DBCodeName and tablename with a single dot, unlike the
                    // "db..table" form used by the other global queries.
                    sql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "." + tablename + " WHERE DQDM='{0}' ", EscapeLiteral(dqdm));
                }
                else
                {
                    sql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeLiteral(dqdm), tablename);
                }
            }
            else
            {
                // A non-empty datasetName is written as the qualifier before tablename and takes
                // precedence over the global flag.
                sql = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeLiteral(dqdm), datasetName, tablename);

            }
            DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql);
            try
            {
                if (reader.Read())
                {
                    model = new Model._2015.ModelRegionInfo(reader);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
            return model;
        }


        /// <summary>
        /// Loads the whole local regioninfo table; a null or empty result gives an empty list
        /// rather than null.
        /// </summary>
        public List<Model._2015.ModelRegionInfo> SelectAll()
        {
            List<Model._2015.ModelRegionInfo> modelList = new List<Model._2015.ModelRegionInfo>();
            string sql = "select * from regioninfo ";
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (table == null || table.Rows.Count == 0)
            {
                return modelList;
            }
            modelList = Model._2015.ModelRegionInfo.DataTableToList(table);
            return modelList;
        }

        /// <summary>
        /// Same as the parameterless SelectAll but over the regionfeitongji table, with the same
        /// empty-list behaviour.
        /// </summary>
        public List<Model._2015.ModelRegionInfo> SelectAllFeiTongJi()
        {
            List<Model._2015.ModelRegionInfo> modelList = new List<Model._2015.ModelRegionInfo>();

            string sql = "select * from regionfeitongji ";

            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (table == null || table.Rows.Count == 0)
            {
                return modelList;
            }

            modelList = Model._2015.ModelRegionInfo.DataTableToList(table);            

            return modelList;
        }

        /// <summary>
        /// 获取某区域及其所有下级区域的DQDM、DQMC和levelNum
        /// </summary>
        /// <param name="dqdm">区域DQDM</param>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            DataTable dq = null;

            string sql = string.Empty;

            if (global)
            {
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + "..regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }

            // Whitespace-only codes are treated like empty and "00", meaning no filter.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeLiteral(dqdm));
            }

            sql += " order by dqdm";

            dq = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dq;
        }

        /// <summary>
        /// 根据DQDM获取levelNum的值
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否全局</param>
        /// <returns></returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;  //不作判断
            }
            if (dqdm == "00")
            {
                return -1;  //所有管理权限
            }

            int ret = -2;

            string sql = string.Empty;

            if (global)
            {
                sql = string.Format("select levelNum from " + SqlHelper.DBCodeName + "..regioninfo where dqdm='{0}'", EscapeLiteral(dqdm));
            }
            else
            {
                sql = string.Format("select levelNum from regioninfo where dqdm='{0}'", EscapeLiteral(dqdm));
            }

            DataTable levelNumtable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (levelNumtable != null && levelNumtable.Rows.Count == 1)
            {
                // The value goes through ToString and int.Parse, so any numeric column type stored
                // for levelNum is accepted.
                ret = int.Parse(levelNumtable.Rows[0]["levelNum"].ToString());
            }

            return ret;
        }

        /// <summary>
        /// 根据地区代码查询地区名称
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns>地区名称</returns>
        public string SelectDQMC(string dqdm)
        {
            string dqmc = string.Empty;
            string sql = string.Format("select TOP 1 DQMC from  RegionInfo where DQDM='{0}'", EscapeLiteral(dqdm));
            DataTable map = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (map == null)
                return null;
            // The name is read through the table's owning DataSet and its first table, so a table
            // not attached to a DataSet yields an empty string.
            DataSet ds = map.DataSet;
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    dqmc = dt.Rows[0]["DQMC"].ToString();
                }
            }
            return dqmc;

        }

        /// <summary>
        /// 地区名称模糊查询
        /// </summary>
        /// <param name="dqdm">地区代码前缀</param>
        /// <returns>模糊查询的地区名称集合</returns>
        public Dictionary<string, string> FuzzyQueryDQMC(string dqdm)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            string strdqmc = string.Empty;
            string strdqdm = string.Empty;
            string sql = string.Format("select DQMC,DQDM from  RegionInfo where DQDM LIKE '{0}%'", EscapeLiteral(dqdm));
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (table == null)
                return null;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                strdqdm = table.Rows[i]["DQDM"].ToString();
                strdqmc = table.Rows[i]["DQMC"].ToString();
                // A row is added only when neither its code nor its name is already a key, so for
                // repeated names the first row read wins.
                if (!map.ContainsKey(strdqdm) && !map.ContainsKey(strdqmc))
                {
                    map.Add(strdqmc, strdqdm);
                }
            }
            return map;
        }

        /// <summary>
        /// 根据所选省或市的dqdm查询指定区域内的某地区的dqdm，并只查询省级市级县级可录入的数据
        /// </summary>
        /// <param name="ShengOrShiDQDM">省或市 dqdm</param>
        /// <param name="dqmc">地区名称</param>
        /// <returns>地区代码</returns>
        public string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc)
        {
            //读取省级，市级，县级的地区代码
            string dqdm = string.Empty;
            string sql = string.Empty;
            sql = string.Format("select DQDM from  RegionInfo where DQMC='{0}' and DQDM in(SELECT DQDM from RegionInfo where DQDM LIKE '{1}%' and levelNum<3) ", EscapeLiteral(dqmc), EscapeLiteral(ShengOrShiDQDM));
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (table.Rows.Count > 0)
            {
                dqdm = table.Rows[0]["DQDM"].ToString();
            }
            else
            {
                dqdm = string.Empty;
            }
            return dqdm;
        }

        /// <summary>
        /// 依次查询省市县三级分组的dqdm，目标是多地区接出来的其他字典数据入库，地区代码问题解决（加逻辑不迭代）
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="ShiJidqdm">市级 dqdm</param>
        /// <param name="strdqdm">查询范围的地区代码前缀</param>
        /// <returns>地区代码</returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            //读取省级，市级，县级的地区代码
            string dqdm = string.Empty;
            dqmc = dqmc.Trim();
            string sql = string.Empty;
            if (strdqdm == "00")
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeLiteral(dqmc));
            }
            else
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", EscapeLiteral(dqmc), EscapeLiteral(strdqdm));
            }
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            bool flag = false;
            if (table != null)
            {
                // Exactly one match is returned directly, without looking at ShiJidqdm.
                if (table.Rows.Count == 1)
                {
                    dqdm = table.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                        if (table.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            flag = true;
                            dqdm = table.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    if (!flag)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                            if (table.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                flag = true;
                                dqdm = table.Rows[i]["DQDM"].ToString();
                                break;
                            }
                    }
                }
                else
                {
                    // Without a ShiJidqdm, an ambiguous or empty match set gives an empty string.
                    return string.Empty;
                }
            }
            return dqdm;
        }

        /// <summary>
        /// Same resolution as the three-argument overload but searching every code with no prefix
        /// limit.
        /// </summary>
        public string SelectDQDM(string dqmc, string ShiJidqdm)
        {
            string dqdm = string.Empty;
            dqmc = dqmc.Trim();
            string sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeLiteral(dqmc));
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            bool flag = false;
            if (table != null)
            {
                if (table.Rows.Count == 1)
                {
                    dqdm = table.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                        if (table.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            flag = true;
                            dqdm = table.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    if (!flag)
                    {
                        for (int i = 0; i < table.Rows.Count; i++)
                            if (table.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                flag = true;
                                dqdm = table.Rows[i]["DQDM"].ToString();
                                break;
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
        /// 插入地区信息
        /// </summary>
        /// <param name="model">插入数据的模型类</param>
        /// <returns>是否插入成功</returns>
        public bool Insert(DbTransaction trans, Model._2015.ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            if (!string.IsNullOrEmpty(datasetName))
            {
                // The trailing dot lets the statement read "Db.dbo.Table", or just "dbo.Table"
                // when no dataset name is given.
                datasetName = datasetName + ".";
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("insert into {0}dbo.{1} (", datasetName, datatableName);
            sb.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            sb.Append(") values (");
            sb.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ");
            sb.Append(") ");

            SqlParameter[] p = {
                               new SqlParameter("@LPTK", SqlDbType.VarChar,20),
                               new SqlParameter("@ZYSQ", SqlDbType.VarChar,20),
                               new SqlParameter("@SFZDY", SqlDbType.VarChar,1),
                               new SqlParameter("@levelNum", SqlDbType.TinyInt,6),
                               new SqlParameter("@Ver",SqlDbType.BigInt,20),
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
                               new SqlParameter("@SXMZ", SqlDbType.VarChar,20)
                              };
            // Values are assigned by array position, so this order must match the parameter array
            // above.
            p[0].Value = model.LPTK;
            p[1].Value = model.ZYSQ;
            p[2].Value = model.SFZDY;
            p[3].Value = model.levelNum;
            p[4].Value = model.Ver;
            p[5].Value = model.Updater;
            p[6].Value = model.UpdateTime;
            p[7].Value = model.Tel;
            p[8].Value = model.DQDM;
            p[9].Value = model.DQMC;
            p[10].Value = model.DQMCSZM;
            p[11].Value = model.XZQH;
            p[12].Value = model.JJSX;
            p[13].Value = model.GMLQ;
            p[14].Value = model.BJSX;
            p[15].Value = model.SXMZ;
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString(), p) > 0;
        }

        /// <summary>
        /// 复制地区数据库
        /// </summary>
        /// <param name="TargetDBName">目标数据库名称</param>
        /// <param name="dqdm">需要复制的地区代码</param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {


            string sql = string.Empty;
            // An empty code or one starting with "00" copies the whole table.
            if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
            {
                sql = string.Format("insert into {0}.{2} select * from {1}.{2}", TargetDBName, SqlHelper.DBCodeName, regionTableName);
            }
            else
            {
                if (dqdm.Length > 2)
                {
                    // Longer codes are cut to their first two characters, so "370102" copies every
                    // "37" row plus the 999999999 row.
                    dqdm = dqdm.Substring(0, 2);
                }

                sql = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, EscapeLiteral(dqdm), regionTableName);
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 根据地区代码和地区级别查询该地区
        /// </summary>
        /// <param name="dqdm">地区代码前缀</param>
        /// <param name="levelnum">地区级别</param>
        /// <returns></returns>
        public ObservableCollection<Model._2015.ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            ObservableCollection<Model._2015.ModelRegionInfo> collection = new ObservableCollection<Model._2015.ModelRegionInfo>();

            string sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum={1} order by dqdm", EscapeLiteral(dqdm), levelnum);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (reader.Read())
                {
                    collection.Add(new Model._2015.ModelRegionInfo(reader));
                }
            }

            return collection;
        }

        /// <summary>
        /// 根据地区代码和地区级别查询该地区
        /// </summary>
        /// <param name="dqdm">地区代码前缀</param>
        /// <param name="levelnum">最大地区级别</param>
        /// <returns></returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            string sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm", EscapeLiteral(dqdm), levelnum);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dt;
        }
        #endregion

        /// <summary>
        /// 地区代码长度的数组
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义字符串常量中的引号与反斜杠
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null) return null;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 排序列须为列名，排序方式须为 ASC 或 DESC
        /// </summary>
        private static bool IsSortClause(string sortColumn, string order)
        {
            if (string.IsNullOrEmpty(sortColumn) || string.IsNullOrEmpty(order)) return false;
            // Only the check uses the uppercased copy; callers put the trimmed original text into
            // the ORDER BY clause.
            string o = order.Trim().ToUpperInvariant();
            if (o != "ASC" && o != "DESC") return false;
            string column = sortColumn.Trim();
            if (column.Length == 0) return false;
            foreach (char c in column)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return false;
            }
            return true;
        }
    }
}
