/*
 * Reads and writes school records in MySQL. Each query method builds SQL text from optional
 * filters and binds user-typed strings as ?-prefixed MySqlParameter values. It runs the text
 * through SqlHelper.DataBaseHelper and returns rows as ModelSchoolInfo objects or as a DataTable.
 * A global flag, or an explicit dataset name, qualifies table names with a database name such as
 * SqlHelper.DBCodeName; otherwise tables resolve in the connection's current database. The
 * CopyInto overloads copy schoolinfo rows into another database, and the classification methods
 * read schoolclassificationinfo. The class has no fields, so each call builds its SQL from its own
 * arguments only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using System.Xml.Linq;

namespace IxvoLia.DataAccess.School
{
    /// <summary>
    /// Stateless IDALSchool implementation with no fields, so one instance can be shared across
    /// callers.
    /// </summary>
    public class MySqlDALSchool : IDALSchool
    {
        #region School

        /// <summary>
        ///  得到学校总数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="searchxxdmorxxmc">学校代码或名称</param>
        /// <param name="searchxxdmfirstchar">学校拼音首字母</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="cxfldm">城乡分类代码</param>
        /// <returns></returns>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null)
        {
            // The region join is needed even without a region filter, because the optional
            // region-name search filters on r.dqmc.
            string sql = string.Empty;
            // When global is true every table is qualified with the SqlHelper.DBCodeName database;
            // otherwise the connection's current database is used.
            if (global)
            {
                sql = string.Format("select count(1) from {0}.schoolinfo s  join {0}.regioninfo r on s.dqdm=r.dqdm ", SqlHelper.DBCodeName);
            }
            else
            {
                // Only regioninfo is joined here, so unlike SelectSchool a school with no matching
                // lsgxdminfo, xxlbdminfo or cxfldminfo row is still counted.
                sql = "select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm  ";
            }

            // Each filter is collected as a separate clause and joined with " and " once at the
            // end, so the WHERE keyword only appears when at least one filter exists.
            List<string> filters = new List<string>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // A list that contains "00" turns off region filtering, so every region is counted. An
            // empty or null list does the same.
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    // Parameter names take the running parameter count as suffix, so they stay
                    // unique: for {"11","12"} this yields ?dqdm0 and ?dqdm1, each matched as a
                    // prefix ("11%", "12%") and joined by OR.
                    string name = "?dqdm" + parameters.Count;
                    lst.Add(string.Format(" (s.dqdm like {0}) ", name));
                    parameters.Add(new MySqlParameter(name, dqdm + "%"));
                }
                filters.Add(string.Format(" ({0}) ", string.Join(" or ", lst)));
            }

            // Whitespace-only input is skipped. Otherwise the value matches anywhere in the code
            // or name, e.g. "一中" becomes "%一中%", and one parameter serves both LIKE operands.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty
                 && searchxxdmorxxmc.Trim().Length != 0)
            {
                filters.Add(" ( s.xxdm like ?searchxxdmorxxmc or s.xxmc like ?searchxxdmorxxmc ) ");
                parameters.Add(new MySqlParameter("?searchxxdmorxxmc", "%" + searchxxdmorxxmc + "%"));
            }

            // Pinyin initials match as a prefix only, e.g. "bj" becomes "bj%".
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty
                && searchxxdmfirstchar.Trim().Length != 0)
            {
                filters.Add(" s.xxmcszm like ?searchxxdmfirstchar");
                parameters.Add(new MySqlParameter("?searchxxdmfirstchar", searchxxdmfirstchar + "%"));
            }

            // The region search uses two parameters with different patterns: the code must start
            // with the text, while the region name may contain it anywhere.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                filters.Add(" ( s.dqdm like ?searchdqdm or r.dqmc like ?searchdqmc ) ");
                parameters.Add(new MySqlParameter("?searchdqdm", searchedDQDMorDQMC + "%"));
                parameters.Add(new MySqlParameter("?searchdqmc", "%" + searchedDQDMorDQMC + "%"));
            }

            // Short values format as plain integers, so these IN lists are written into the SQL as
            // numbers rather than bound parameters; e.g. {1,3} becomes "s.lsgxdm in (1,3)".
            if (lsgxdms != null && lsgxdms.Length != 0)
            {
                filters.Add(string.Format(" s.lsgxdm in ({0})", string.Join<short>(",", lsgxdms)));
            }

            if (xxlbdms != null && xxlbdms.Length != 0)
            {
                filters.Add(string.Format(" s.xxlbdm in ({0})", string.Join<short>(",", xxlbdms)));
            }

            if (cxfldms != null && cxfldms.Length != 0)
            {
                filters.Add(string.Format(" s.cxfldm in ({0})", string.Join<short>(",", cxfldms)));
            }

            if (filters.Count > 0)
            {
                sql = string.Format("{0} where {1}", sql, string.Join(" and ", filters));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            // A null table, no rows or a NULL aggregate all give 0 instead of an exception.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// 获取学校列表
        /// </summary>
        /// <param name="dqdms">地区代码</param>
        /// <param name="searchxxdmorxxmc">学校代码或名称</param>
        /// <param name="searchxxdmfirstchar">学校拼音首字母</param>
        /// <param name="lsgxdms">隶属关系代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <param name="cxfldms">城乡分类代码</param>
        /// <param name="index">开始索引</param>
        /// <param name="length">长度</param>
        /// <param name="sortColumn">排序列</param>
        /// <param name="order">排序方式</param>
        /// <param name="global">是否是全局库</param>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc)
        {
            ObservableCollection<ModelSchoolInfo> lists = new ObservableCollection<ModelSchoolInfo>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            // After normalisation order is "asc", "desc" or empty, which is the only form allowed
            // into the ORDER BY text below.
            order = NormalizeOrder(order);
            StringBuilder sql = new StringBuilder();
            if (global)
            {
                // Inner joins against the region and three code tables also fill the dqmc, lsgxmc,
                // xxlbmc and cxflmc columns, and drop any school lacking a row in one of them. The
                // WHERE already holds the join conditions, so each later filter starts with " and
                // ".
                sql.AppendFormat(
@"SELECT  a . SchoolID  AS  SchoolID ,  a . XXDM  AS  XXDM ,  a . XXMC  AS  XXMC ,  a . XXMCSZM  AS  XXMCSZM , 
 a . DQDM  AS  DQDM ,  a . DQDMAll  AS  DQDMAll ,  a . LSGXDM   AS  LSGXDM ,  a . XXLBDM   AS  XXLBDM ,  a . CXFLDM   AS  CXFLDM , 
 a . JSZ  AS  JSZ , a . PHX  AS  PHX , a . MZXX  AS  MZXX , a . EDUC  AS  EDUC , a . PROV  AS  PROV , a . CITY  AS  CITY , a . COUN  AS  COUN ,
 a . JGS   AS  JGS ,  a . JGSSYTJ  AS  JGSSYTJ ,  a . SFZDY   AS  SFZDY ,  a . XXLBDMSFKXG  AS  XXLBDMSFKXG ,  a . GXSXDM   AS  GXSXDM , 
 a . SYQK  AS  SYQK ,  a . ZXXXXDM  AS  ZXXXXDM ,  a . ZXXLB   AS  ZXXLB ,  a . Ver   AS  Ver ,  a . Updater  AS  Updater , 
 a . UpdateTime  AS  UpdateTime ,  a . Tel   AS  Tel ,  b . DQMC  AS  dqmc ,  c . LSGXMC   AS  lsgxmc ,  d . XXLBMC   AS  xxlbmc ,
 e . CXFLMC   AS  cxflmc  FROM (((({0}. schoolinfo   a   JOIN {0}. regioninfo   b ) JOIN {0}. lsgxdminfo   c ) JOIN {0}. xxlbdminfo   d ) 
JOIN {0}. cxfldminfo   e )WHERE (( a . DQDM  =  b . DQDM )  AND ( a . LSGXDM  =  c . LSGXDM )  AND ( a . XXLBDM  =  d . XXLBDM )  AND 
( a . CXFLDM  =  e . CXFLDM ))",
                    SqlHelper.DBCodeName);
            }
            else
            {
                sql.AppendFormat(
@"SELECT  a . SchoolID  AS  SchoolID ,  a . XXDM  AS  XXDM ,  a . XXMC  AS  XXMC ,  a . XXMCSZM  AS  XXMCSZM , 
 a . DQDM  AS  DQDM ,  a . DQDMAll  AS  DQDMAll ,  a . LSGXDM   AS  LSGXDM ,  a . XXLBDM   AS  XXLBDM ,  a . CXFLDM   AS  CXFLDM ,
 a . JSZ  AS  JSZ , a . PHX  AS  PHX , a . MZXX  AS  MZXX , a . EDUC  AS  EDUC , a . PROV  AS  PROV , a . CITY  AS  CITY , a . COUN  AS  COUN ,
 a . JGS   AS  JGS ,  a . JGSSYTJ  AS  JGSSYTJ ,  a . SFZDY   AS  SFZDY ,  a . XXLBDMSFKXG  AS  XXLBDMSFKXG ,  a . GXSXDM   AS  GXSXDM , 
 a . SYQK  AS  SYQK ,  a . ZXXXXDM  AS  ZXXXXDM ,  a . ZXXLB   AS  ZXXLB ,  a . Ver   AS  Ver ,  a . Updater  AS  Updater ,
 a . UpdateTime  AS  UpdateTime ,  a . Tel   AS  Tel ,  b . DQMC  AS  dqmc ,  c . LSGXMC   AS  lsgxmc ,  d . XXLBMC   AS  xxlbmc , 
 e . CXFLMC   AS  cxflmc  FROM (((( schoolinfo   a   JOIN  regioninfo   b ) JOIN  lsgxdminfo   c ) JOIN  xxlbdminfo   d )  
JOIN  cxfldminfo   e )WHERE (( a . DQDM  =  b . DQDM )  AND ( a . LSGXDM  =  c . LSGXDM )  AND ( a . XXLBDM  =  d . XXLBDM )  
AND ( a . CXFLDM  =  e . CXFLDM ))",
                    SqlHelper.DBCodeName);
            }


            // Same region prefix filter as in Count, but on alias a; a list with "00" or no list
            // means all regions.
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    string name = "?dqdm" + parameters.Count;
                    lst.Add(string.Format(" (a.dqdm like {0}) ", name));
                    parameters.Add(new MySqlParameter(name, dqdm + "%"));
                }
                sql.AppendFormat(" and ({0}) ", string.Join(" or ", lst));
            }

            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty
                 && searchxxdmorxxmc.Trim().Length != 0)
            {
                sql.Append(" and ( a.xxdm like ?searchxxdmorxxmc or a.xxmc like ?searchxxdmorxxmc ) ");
                parameters.Add(new MySqlParameter("?searchxxdmorxxmc", "%" + searchxxdmorxxmc + "%"));
            }

            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty
                && searchxxdmfirstchar.Trim().Length != 0)
            {
                sql.Append(" and a.xxmcszm like ?searchxxdmfirstchar");
                parameters.Add(new MySqlParameter("?searchxxdmfirstchar", searchxxdmfirstchar + "%"));
            }

            if (lsgxdms != null && lsgxdms.Length != 0)
            {
                sql.AppendFormat(" and a.lsgxdm in ({0})", string.Join<short>(",", lsgxdms));
            }

            if (xxlbdms != null && xxlbdms.Length != 0)
            {
                sql.AppendFormat(" and a.xxlbdm in ({0})", string.Join<short>(",", xxlbdms));
            }

            if (cxfldms != null && cxfldms.Length != 0)
            {
                sql.AppendFormat(" and a.cxfldm in ({0})", string.Join<short>(",", cxfldms));
            }

            // Unlike the name search above, a whitespace-only value still adds this filter here,
            // since only its length is checked.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {
                sql.Append(" and ( a.dqdm like ?searchdqdm  or b.dqmc like ?searchdqmc ) ");
                parameters.Add(new MySqlParameter("?searchdqdm", searchdqdmordqmc + "%"));
                parameters.Add(new MySqlParameter("?searchdqmc", "%" + searchdqdmordqmc + "%"));
            }

            // A caller's sort column is used as written, so it can name any selected alias or
            // qualified column. IsSqlName accepts only letters, digits, underscore and dot. If the
            // order direction normalised to empty, no caller sort is applied at all.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order) && IsSqlName(sortColumn))
            {
                sql.AppendFormat(" ORDER BY {0} {1}", sortColumn, order);
            }


            // With no sort column, a fixed multi-column sort is applied. An empty order leaves
            // each column with MySQL's default ascending direction.
            if (string.IsNullOrEmpty(sortColumn))
            {
                sql.AppendFormat(" order by a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }

            // MySQL "limit offset,count": index 20 and length 10 return the 21st to 30th rows. A
            // length of zero or less returns every row.
            if (length > 0)
            {
                sql.AppendFormat(" limit {0},{1}", index, length);
            }

            // The reader is disposed by the using block, after every row has been copied into a
            // ModelSchoolInfo.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,
                sql.ToString(), parameters.ToArray()))
            {
                while (dr.Read())
                {
                    lists.Add(new ModelSchoolInfo(dr));
                }
            }

            return lists;
        }

        /// <summary>
        /// Returns the filtered schools as a DataTable whose column headers are Chinese display
        /// names, e.g. for export or a grid. Unlike SelectSchool it has no region-text search and
        /// no default sort.
        /// </summary>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            order = NormalizeOrder(order);
            StringBuilder sql = new StringBuilder();
            if (global)
            {
                // Old-style comma joins with join conditions in WHERE make these inner joins, so
                // schools without a match in every code table are left out.
                sql.AppendFormat(@"SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM {0}.schoolinfo a,{0}.regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }
            else
            {
                // In the non-global branch schoolinfo and regioninfo come from the current
                // database, while the three code tables are still read from SqlHelper.DBCodeName.
                sql.AppendFormat(@"SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况  FROM schoolinfo a,regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }

            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    string name = "?dqdm" + parameters.Count;
                    lst.Add(string.Format(" (a.dqdm like {0}) ", name));
                    parameters.Add(new MySqlParameter(name, dqdm + "%"));
                }
                sql.AppendFormat(" and ({0}) ", string.Join(" or ", lst));
            }

            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty
                 && searchxxdmorxxmc.Trim().Length != 0)
            {
                sql.Append(" and ( a.xxdm like ?searchxxdmorxxmc or a.xxmc like ?searchxxdmorxxmc ) ");
                parameters.Add(new MySqlParameter("?searchxxdmorxxmc", "%" + searchxxdmorxxmc + "%"));
            }

            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty
                && searchxxdmfirstchar.Trim().Length != 0)
            {
                sql.Append(" and a.xxmcszm like ?searchxxdmfirstchar");
                parameters.Add(new MySqlParameter("?searchxxdmfirstchar", searchxxdmfirstchar + "%"));
            }

            if (lsgxdms != null && lsgxdms.Length != 0)
            {
                sql.AppendFormat(" and a.lsgxdm in ({0})", string.Join<short>(",", lsgxdms));
            }

            if (xxlbdms != null && xxlbdms.Length != 0)
            {
                sql.AppendFormat(" and a.xxlbdm in ({0})", string.Join<short>(",", xxlbdms));
            }

            if (cxfldms != null && cxfldms.Length != 0)
            {
                sql.AppendFormat(" and a.cxfldm in ({0})", string.Join<short>(",", cxfldms));
            }

            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order) && IsSqlName(sortColumn))
            {
                // The sort column is prefixed with "a.", so here it must be a schoolinfo column
                // name rather than a result alias.
                sql.AppendFormat(" ORDER BY a.{0} {1}", sortColumn, order);
            }

            if (length > 0)
            {
                sql.AppendFormat(" limit {0},{1}", index, length);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 根据学校代码查询学校具体信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <param name="global">学校全局库</param>
        /// <param name="datasetName">数据集名</param>
        /// <param name="datatableName">数据表名</param>
        /// <returns>数据实体对象</returns>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo")
        {
            ModelSchoolInfo schoolInfo = null;

            string sql = string.Empty;
            // A non-empty datasetName wins over global: it becomes the database qualifier and the
            // global flag is ignored.
            if (string.IsNullOrEmpty(datasetName))
            {
                // Only the first matching row is read, so a duplicate XXDM returns whichever row
                // MySQL yields first.
                sql = string.Format("SELECT * FROM {1}{2} WHERE XXDM=?xxdm limit 0,1", xxdm, (global == true ? SqlHelper.DBCodeName + "." : ""), datatableName);
            }
            else
            {
                sql = string.Format("SELECT * FROM {1}{2} WHERE XXDM=?xxdm limit 0,1", xxdm, (datasetName + "."), datatableName);
            }

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new[] { new MySqlParameter("?xxdm", xxdm) }))
            {
                if (dr.Read())
                {
                    schoolInfo = new ModelSchoolInfo(dr);
                }
            }

            // Null when no row has this code.
            return schoolInfo;
        }

        /// <summary>
        /// Matches by region-code prefix, e.g. "1101" matches every dqdm starting with 1101. A null
        /// dqdm concatenates to "%" and matches all rows. An empty result comes back as null, not
        /// as an empty table.
        /// </summary>
        public DataTable SelectSchool(string dqdm)
        {
            string sql = "select * from schoolinfo where dqdm like ?dqdm";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new[] { new MySqlParameter("?dqdm", dqdm + "%") });

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        public DataTable SelectSchoolByWhere(string filer)
        {
            //查询语句
            string sql = string.Format("select * from schoolinfo where  {0}", filer);

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 根据学校代码查询学校具体信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <param name="global"></param>
        /// <returns>数据实体对象</returns>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            ModelSchoolInfo schoolInfo = null;

            //查询语句
            string sql = string.Format(@"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {1}schoolinfo s JOIN {1}regioninfo r ON s.DQDM=r.DQDM JOIN {2}.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {2}.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {2}.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM=?xxdm limit 0,1", xxdm, (global == true ? SqlHelper.DBCodeName + "." : ""), SqlHelper.DBCodeName);

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new[] { new MySqlParameter("?xxdm", xxdm) }))
            {
                if (dr.Read())
                {
                    schoolInfo = new ModelSchoolInfo(dr);
                }
            }

            return schoolInfo;
        }
        /// <summary>
        /// 根据地区代码查询全部学校的具体信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns>数据实体对象</returns>
        public List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            // Returns an empty list, never null, when nothing matches.
            List<ModelSchoolInfo> schoolInfoItems = new List<ModelSchoolInfo>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            //查询语句
            string sql = @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            // "00" or a single-character code leaves out the filter and returns every school. dqdm
            // must not be null, since its Length is read.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                sql = string.Format("{0} WHERE r.DQDM LIKE ?dqdm   ", sql);
                parameters.Add(new MySqlParameter("?dqdm", dqdm + "%"));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());

            if (dt == null || dt.Rows.Count == 0)
            {
                return schoolInfoItems;
            }

            // Rows are mapped through ModelSchoolInfo.DataTableToList, which reads the joined name
            // columns as well.
            schoolInfoItems = ModelSchoolInfo.DataTableToList(dt);

            return schoolInfoItems;
        }

        /// <summary>
        /// 根据地区代码及隶属关系、学校类别查询全部学校的具体信息:隶属关系\学校类别\地区代码，数组和数据的关系是或
        /// </summary>
        ///<param name="dqdm">地区代码</param>
        /// <param name="lsgxdm">隶属关系代码（数组）</param>
        /// <param name="xxlbdm">学校类别代码（数组）</param>
        /// <returns>数据实体对象</returns>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms)
        {
            List<ModelSchoolInfo> schoolInfoItems = new List<ModelSchoolInfo>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            StringBuilder sql = new StringBuilder();
            //查询语句
            string sqlPut = @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";

            // The statement has no WHERE. The " and " clauses below extend the last JOIN's ON
            // condition, which for inner joins filters rows the same way a WHERE would.
            sql.Append(sqlPut);
           
            // Region codes are ORed together as prefixes, while the membership and category lists
            // are each ANDed onto that; "00" in the region list means all regions.
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    string name = "?dqdm" + parameters.Count;
                    lst.Add(string.Format(" (r.dqdm like {0}) ", name));
                    parameters.Add(new MySqlParameter(name, dqdm + "%"));
                }
                sql.AppendFormat(" and ({0}) ", string.Join(" or ", lst));
            }

            if (lsgxdms != null && lsgxdms.Length != 0)
            {
                sql.AppendFormat(" and ls.lsgxdm in ({0})", string.Join<short>(",", lsgxdms));
            }

            if (xxlbdms != null && xxlbdms.Length != 0)
            {
                sql.AppendFormat(" and lb.xxlbdm in ({0})", string.Join<short>(",", xxlbdms));
            }


            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql.ToString(), parameters.ToArray());

            if (dt == null || dt.Rows.Count == 0)
            {
                return schoolInfoItems;
            }

            schoolInfoItems = ModelSchoolInfo.DataTableToList(dt);

            return schoolInfoItems;
        }

        /// <summary>
        /// 根据学校代码查询全部归并学校的具体信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <returns>数据实体对象</returns>
        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {
            List<ModelSchoolInfo> schoolInfoItems = new List<ModelSchoolInfo>();

            //查询语句
            string sql = "SELECT * FROM schoolinfo WHERE ZXXXXDM=?xxdm AND  XXDM<>?xxdm";

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new[] { new MySqlParameter("?xxdm", xxdm) });

            if (dt == null || dt.Rows.Count == 0)
            {
                return schoolInfoItems;
            }

            schoolInfoItems = ModelSchoolInfo.DataTableToList(dt);

            return schoolInfoItems;
        }

        /// <summary>
        ///  添加学校数据
        /// </summary>
        /// <param name="trans">事物</param>
        /// <param name="model">数据实体对象</param>
        /// <param name="datasetName">数据集名称</param>
        /// <param name="datatableName">数据表名</param>
        /// <returns>添加是否成功</returns>
        public bool Insert(DbTransaction trans, Model.ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // The dot is appended only when a dataset is given, so an empty name leaves the table
            // unqualified.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName = datasetName + ".";
            }

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("insert into {0}{1}(", datasetName, datatableName);
            sql.Append("JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");
            sql.Append(") values (");
            sql.Append("?JGS,?JGSSYTJ,?SFZDY,?XXLBDMSFKXG,?GXSXDM,?SYQK,?ZXXXXDM,?ZXXLB,?Ver,?Updater,?XXDM,?UpdateTime,?Tel,?XXMC,?XXMCSZM,?DQDM,?DQDMAll,?LSGXDM,?XXLBDM,?CXFLDM");
            sql.Append(") ");
            // The SQL placeholders, this array and the index assignments below must stay in the
            // same order. Values are set by position, so adding a column means changing all three
            // together.
            MySqlParameter[] parameters = new []{
					new MySqlParameter("?JGS", MySqlDbType.Int16,3),
					new MySqlParameter("?JGSSYTJ", MySqlDbType.Int16,3),
					new MySqlParameter("?SFZDY", MySqlDbType.Int16,1),
					new MySqlParameter("?XXLBDMSFKXG", MySqlDbType.Int16,1),
					new MySqlParameter("?GXSXDM", MySqlDbType.Int16,2),
					new MySqlParameter("?SYQK", MySqlDbType.Int16,1),
					new MySqlParameter("?ZXXXXDM", MySqlDbType.VarChar,11),
					new MySqlParameter("?ZXXLB", MySqlDbType.Int16,1),
					new MySqlParameter("?Ver", MySqlDbType.Double,20),
					new MySqlParameter("?Updater", MySqlDbType.VarChar,20),
					new MySqlParameter("?XXDM", MySqlDbType.VarChar,11),
					new MySqlParameter("?UpdateTime", MySqlDbType.DateTime),
					new MySqlParameter("?Tel", MySqlDbType.VarChar,13),
					new MySqlParameter("?XXMC", MySqlDbType.VarChar,150),
					new MySqlParameter("?XXMCSZM", MySqlDbType.VarChar,150),
					new MySqlParameter("?DQDM", MySqlDbType.VarChar,9),
					new MySqlParameter("?DQDMAll", MySqlDbType.VarChar,9),
					new MySqlParameter("?LSGXDM", MySqlDbType.Int16,2),
					new MySqlParameter("?XXLBDM", MySqlDbType.Int16,5),
					new MySqlParameter("?CXFLDM", MySqlDbType.Int16,3)};
            parameters[0].Value = model.JGS;
            parameters[1].Value = model.JGSSYTJ;
            parameters[2].Value = model.SFZDY;
            parameters[3].Value = model.XXLBDMSFKXG;
            parameters[4].Value = model.GXSXDM;
            parameters[5].Value = model.SYQK;
            parameters[6].Value = model.ZXXXXDM;
            parameters[7].Value = model.ZXXLB;
            parameters[8].Value = model.Ver;
            parameters[9].Value = model.Updater;
            parameters[10].Value = model.XXDM;
            // Only the date part is written, e.g. a time of 14:30 on a given day is stored as that
            // day with no time of day.
            parameters[11].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            parameters[12].Value = model.Tel;
            parameters[13].Value = model.XXMC;
            parameters[14].Value = model.XXMCSZM;
            parameters[15].Value = model.DQDM;
            parameters[16].Value = model.DQDMAll;
            parameters[17].Value = model.LSGXDM;
            parameters[18].Value = model.XXLBDM;
            parameters[19].Value = model.CXFLDM;

            // Runs inside the caller's transaction, so commit or rollback is the caller's job;
            // true when at least one row was inserted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 整体备份学校数据
        /// </summary>
        /// <param name="TargetDBName"></param>
        /// <param name="dqdm"></param>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            string sqlCom = string.Empty;
            // A school code (dwdm) takes precedence over the region code. With it, the school plus
            // every row whose ZXXXXDM names it are copied.
            if (string.IsNullOrEmpty(dwdm))
            {
                // A missing region code, or one starting with "00", copies the whole schoolinfo
                // table.
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    sqlCom = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo", TargetDBName, SqlHelper.DBCodeName);
                }
                else
                {
                    // The region code is passed through MySqlHelper.EscapeString before being
                    // placed inside the quoted LIKE prefix.
                    sqlCom = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo where dqdm like '{2}%'", TargetDBName, SqlHelper.DBCodeName, global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(dqdm));
                }
            }
            else
            {
                sqlCom = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'", TargetDBName, SqlHelper.DBCodeName, global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(dwdm));
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlCom);
        }

        public void CopyInto(string TargetDBName, string dqdm, string datasetName, int index)
        {
            string sqlCom = string.Empty;
            string dqdmAdd = string.Empty;
            // Copying only happens when the target database already has a table named datasetName;
            // otherwise the method does nothing.
            string checkDatatable = string.Format("SELECT * FROM information_schema.TABLES WHERE table_schema='{0}' AND TABLE_NAME='{1}'", TargetDBName, datasetName);
            if (SqlHelper.DataBaseHelper.GetDataTable(checkDatatable).Rows.Count > 0)
            {
                // For codes longer than two characters, every two-character ancestor and the "00"
                // root are also copied. For "110101" the loop runs 6/2 = 3 times and adds
                // dqdm='11', '1101' and '110101' after OR dqdm='00'. An odd length such as 5
                // rounds down to two ancestors.
                if (dqdm.Length > 2)
                {
                    dqdmAdd += " OR dqdm='00' ";
                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        dqdmAdd += string.Format(" OR dqdm='{0}'", dqdm.Substring(0, (i + 1) * 2));
                    }
                }
                // Besides the prefix match, rows with dqdm '999999999' are always included; the
                // ancestor conditions are appended after this.
                sqlCom = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, dqdm, datasetName);
                sqlCom += dqdmAdd;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlCom);
            }

        }

        /// <summary>
        /// 根据dqdm进行等值查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<ModelSchoolInfo> lists = new ObservableCollection<ModelSchoolInfo>();

            //查询语句
            string sql = "SELECT * FROM schoolinfo WHERE DQDM=?dqdm ORDER BY XXDM,ZXXXXDM,ZXXLB";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new[] { new MySqlParameter("?dqdm", dqdm) }))
            {
                while (dr.Read())
                {
                    lists.Add(new ModelSchoolInfo(dr));
                }
            }

            return lists;
        }

        public ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            ObservableCollection<ModelSchoolInfo> lists = new ObservableCollection<ModelSchoolInfo>();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            //查询语句
            StringBuilder sql = new StringBuilder();
            // An empty array returns an empty collection without touching the database. A null
            // array throws at this Length check.
            if (xxdms.Length == 0)
            {
                return lists;
            }
            sql.Append("select * from schoolinfo where ");
            // Builds "( xxdm=?xxdm0 or xxdm=?xxdm1 ... )". The opening bracket comes with the
            // first code, and the closing bracket is appended after the loop.
            for (int i = 0; i < xxdms.Length; i++)
            {
                if (i == 0)
                {
                    sql.AppendFormat(" ( xxdm=?xxdm{0} ", i);
                }
                else
                {
                    sql.AppendFormat(" or xxdm=?xxdm{0} ", i);
                }
                parameters.Add(new MySqlParameter("?xxdm" + i, xxdms[i]));
            }
            sql.Append(")");
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql.ToString(), parameters.ToArray()))
            {
                while (dr.Read())
                {
                    lists.Add(new ModelSchoolInfo(dr));
                }
            }

            return lists;
        }

        /// <summary>
        /// The dot is allowed so qualified names such as "a.xxdm" pass. Spaces, commas and quotes
        /// fail, so "xxdm desc" is rejected.
        /// </summary>
        private static bool IsSqlName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z0-9_.]+$");
        }

        /// <summary>
        /// Case-insensitive, so "DESC" and "Asc" are accepted. Null or any other text becomes
        /// empty, which callers treat as no explicit direction.
        /// </summary>
        private static string NormalizeOrder(string order)
        {
            if (string.Equals(order, "asc", StringComparison.OrdinalIgnoreCase))
            {
                return "asc";
            }
            if (string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase))
            {
                return "desc";
            }
            return string.Empty;
        }

        #endregion
        #region 学校标识
        /// <summary>
        /// Returns the distinct non-null xxbs values of schools in the given regions, or null for a
        /// null or empty list.
        /// </summary>
        public DataTable SelectXXBS(List<string> dqdms)
        {
            if (dqdms == null || dqdms.Count == 0)
            {
                return null;
            }
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            string strFilter = string.Empty;
            // Only the first element is checked: if it is "00", every region is included even when
            // more codes follow.
            if (dqdms[0] != "00")
            {
                for (int i = 0; i < dqdms.Count; i++)
                {
                    if (i == 0)
                    {
                        strFilter += string.Format(" and ( dqdm like ?dqdm{0} ", i);
                    }
                    else
                    {
                        strFilter += string.Format(" or dqdm like ?dqdm{0} ", i);
                    }
                    parameters.Add(new MySqlParameter("?dqdm" + i, dqdms[i] + "%"));
                }
                strFilter += ")";
            }
            // ISNULL(xxbs)=0 keeps only rows where xxbs is not NULL. The region clause is then
            // ANDed on as one bracketed OR group.
            string sql = string.Format("select DISTINCT(xxbs) from schoolinfo where ISNULL(xxbs)=0 {0}", strFilter);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }
        /// <summary>
        /// Returns classification rows visible at a region level. Level -1 entries are included in
        /// every handled case, plus entries for the region itself and its ancestors.
        /// </summary>
        public DataTable SelectXXBS(string dqdm, int levelnum)
        {
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            string strFilter = string.Empty;
            // Null or empty dqdm returns null before this point. Levels 1 to 3 need at least two
            // characters, and the not-all-zero branch needs four, for the Substring calls.
            switch (levelnum)
            {
                case -1:
                    strFilter = " levelnum=-1 ";
                    break;
                case 0:
                    strFilter = " dqdm=?dqdm or levelnum=-1 ";
                    parameters.Add(new MySqlParameter("?dqdm", dqdm));
                    break;
                case 1:
                    strFilter = " dqdm=?dqdm or dqdm=?dqdm2 or levelnum=-1 ";
                    parameters.Add(new MySqlParameter("?dqdm", dqdm));
                    parameters.Add(new MySqlParameter("?dqdm2", dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // Trim is used only for this test; the parameters get dqdm untrimmed.
                    // "110000000" ends in seven zeros, so only itself and "11" are added.
                    // "110100000" does not, so "1101" is added too.
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        strFilter = " dqdm=?dqdm or dqdm=?dqdm2 or levelnum=-1 ";
                        parameters.Add(new MySqlParameter("?dqdm", dqdm));
                        parameters.Add(new MySqlParameter("?dqdm2", dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        strFilter = " dqdm=?dqdm or dqdm=?dqdm4 or dqdm=?dqdm2 or levelnum=-1 ";
                        parameters.Add(new MySqlParameter("?dqdm", dqdm));
                        parameters.Add(new MySqlParameter("?dqdm4", dqdm.Substring(0, 4)));
                        parameters.Add(new MySqlParameter("?dqdm2", dqdm.Substring(0, 2)));
                    }
                    break;
            }
            string sql = string.Format("select levelnum,CLASSIFICATION from schoolclassificationinfo where {0} ", strFilter);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// 以待查单位代码的末位为前缀条件，返回所有符合条件的学校/单位的详细信息
        /// </summary>
        /// <param name="xxdm">学校/单位代码</param>
        /// <param name="global">是否查询全库</param>
        /// <returns>返回所有符合条件的学校/单位的详细信息</returns>
        public List<ModelSchoolInfo> SelectAllDetailIncludingFSB(string xxdm, bool global = false)
        {
            // Only the last character is kept, so "12345" searches for codes starting with "5". An
            // empty xxdm throws ArgumentOutOfRangeException here.
            var xxdm2 = xxdm.Substring(xxdm.Length - 1);

            var schoolInfoItems = new List<ModelSchoolInfo>();

            //查询语句
            var sql = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {1}schoolinfo s JOIN {1}regioninfo r ON s.DQDM=r.DQDM JOIN {2}.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {2}.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {2}.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM like ?xxdm", xxdm, global ? SqlHelper.DBCodeName + "." : "", SqlHelper.DBCodeName);

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new[] { new MySqlParameter("?xxdm", xxdm2 + "%") }))
            {
                while (dr.Read())
                {
                    schoolInfoItems.Add(new ModelSchoolInfo(dr));
                }
            }

            return schoolInfoItems;
        }

        #endregion

        #region 学校分类

        /// <summary>
        /// No database query runs here. The result is whatever SchoolHelper.GetElement returns for
        /// the "schoolclassificationinfo" key.
        /// </summary>
        public XElement SelectAllSchoolclassificationinfo()
        {
            return SchoolHelper.GetElement("schoolclassificationinfo");
        }
        #endregion
    }
}
