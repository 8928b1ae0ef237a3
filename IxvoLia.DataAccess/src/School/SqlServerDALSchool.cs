/*
 * Builds and runs SQL Server queries over the schoolinfo table and its region and code lookup
 * tables. Results come back as ModelSchoolInfo objects, ObservableCollections, lists or
 * DataTables. Most searches assemble SQL text by appending one optional clause for each non-empty
 * argument: string values are embedded with their single quotes doubled, and Int16 code arrays are
 * joined into IN lists. Single-key lookups pass their values as SqlParameter objects instead. The
 * global flag chooses between tables qualified with SqlHelper.DBCodeName and the connection's own
 * database, and the two CopyInto methods copy rows from the DBCodeName database into another named
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Data.Common;
namespace IxvoLia.DataAccess.School
{
    /// <summary>
    /// 数据访问类:SchoolInfo
    /// </summary>
    public class SqlServerDALSchool : IDALSchool
    {
        /// <summary>
        /// 总条数
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="searchxxdmorxxmc"></param>
        /// <param name="searchxxdmfirstchar"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="cxfldms"></param>
        /// <param name="global"></param>
        /// <param name="searchedDQDMorDQMC"></param>
        /// <returns></returns>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, Int16[] lsgxdms, Int16[] xxlbdms, Int16[] cxfldms, bool global, string searchedDQDMorDQMC = null)
        {
            //计数字符串
            string SQLSelect = string.Empty;
            // When global is set, both tables are qualified with SqlHelper.DBCodeName; otherwise
            // the unqualified names resolve in the connection's current database. Both forms alias
            // the tables as s and r, and every filter below refers to those aliases.
            if (global)
            {
                SQLSelect = string.Format("select count(1) from {0}.dbo.schoolinfo s join {0}.dbo.regioninfo r on s.dqdm=r.dqdm ", SqlHelper.DBCodeName);
            }
            else
            {
                SQLSelect = "select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm  ";
            }
            //sql串的where条件
            List<string> Wheres = new List<string>();

            //地区代码，不为空时，或逻辑拼接
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                // A "00" anywhere in dqdms switches the region filter off entirely. Otherwise each
                // code becomes a prefix LIKE and the codes are ORed: {"11","1201"} gives ((s.dqdm
                // like '11%') or (s.dqdm like '1201%')). A null entry becomes an empty prefix,
                // which matches every dqdm.
                var DQDMs = new List<string>();
                foreach (var i in dqdms)
                {
                    // Single quotes are doubled because the value sits inside a SQL string
                    // literal. LIKE wildcards such as % or _ in the value are passed through and
                    // still act as wildcards.
                    DQDMs.Add(string.Format(" (s.dqdm like '{0}%') ", (i ?? string.Empty).Replace("'", "''")));
                }
                Wheres.Add(string.Format(" ({0}) ", string.Join(" or ", DQDMs)));
            }
            //学校代码或学校名称
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {

                // A whitespace-only value is skipped by the Trim check, but a non-blank value is
                // used untrimmed, so surrounding spaces become part of the pattern. The text may
                // appear anywhere in either s.xxdm or s.xxmc.
                Wheres.Add(string.Format(" ( s.xxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", searchxxdmorxxmc.Replace("'", "''")));
            }
            //学校名拼首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {

                // xxmcszm is matched only as a prefix, unlike the contains match on xxdm and xxmc
                // above.
                Wheres.Add(string.Format(" s.xxmcszm like '{0}%'", searchxxdmfirstchar.Replace("'", "''")));
            }
            //根地区代码或地区名称

            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {

                // Unlike the other text filters, a whitespace-only value is not skipped here. The
                // value is a prefix for s.dqdm and a contains pattern for r.dqmc, which is one
                // reason regioninfo is joined.
                Wheres.Add(string.Format(" ( s.dqdm like '{0}%' or r.dqmc like '%{0}%' ) ", searchedDQDMorDQMC.Replace("'", "''")));
            }
            //隶属关系
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Int16 values are written as plain numbers, so they need no quoting: {1,3}
                // becomes s.lsgxdm in (1,3). A null or empty array adds no clause, which leaves
                // that column unrestricted.
                Wheres.Add(string.Format(" s.lsgxdm in ({0})", string.Join<Int16>(",", lsgxdms)));
            }
            //学校类别
            if (xxlbdms != null && xxlbdms.Length > 0)
            {

                // Same IN-list rule as lsgxdms, applied to s.xxlbdm.
                Wheres.Add(string.Format(" s.xxlbdm in ({0})", string.Join<Int16>(",", xxlbdms)));
            }

            //城乡分类
            if (cxfldms != null && cxfldms.Length > 0)
            {
                // Same IN-list rule again, applied to s.cxfldm.
                Wheres.Add(string.Format(" s.cxfldm in ({0})", string.Join<Int16>(",", cxfldms)));
            }
            //带条件时
            if (Wheres.Count > 0)
            {
                // Clauses are joined with and, so every supplied filter must hold. With no
                // filters, the count covers every row of the schoolinfo and regioninfo join.
                SQLSelect = string.Format("{0} where {1}", SQLSelect, string.Join(" and ", Wheres));
            }
            // The single count(1) value is read through the shared helper as an int.
            return IxvoLia.DataAccess.SqlHelper.DataBaseHelper.ExecuteScalar<int>(SQLSelect);
        }


        /// <summary>
        /// 根据filter查询学校，全部地区时dqdms传00
        /// 
        /// </summary>
        /// <param name="dqdms">系统用户查询时传多个</param>
        /// <param name="searchxxdmorxxmc"></param>
        /// <param name="searchxxdmfirstchar"></param>
        /// <param name="lsgxdms">长度=0，查询全部</param>
        /// <param name="xxlbdms">长度=0，查询全部</param>
        /// <param name="cxfldms">长度=0，查询全部</param>
        /// <param name="index">分页时起始行</param>
        /// <param name="length">分页时行数</param>
        /// <param name="sortColumn">排序列名</param>
        /// <param name="order">升序或降序asc  desc</param>
        /// <param name="global">是否访问全局表</param>
        /// <returns></returns>
        public ObservableCollection<IxvoLia.Model.ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, Int16[] lsgxdms, Int16[] xxlbdms, Int16[] cxfldms, Int32 index, Int32 length, string sortColumn, string order, bool global, string searchdqdmordqmc)
        {
            // The collection is returned empty, not null, when no row matches.
            ObservableCollection<IxvoLia.Model.ModelSchoolInfo> Schools = new ObservableCollection<IxvoLia.Model.ModelSchoolInfo>();

            // SortOrder keeps only asc or desc, and IsColumnName rejects names containing
            // characters other than letters, digits, underscore or dot. Both checks are needed
            // because the two values are pasted straight into the ORDER BY text.
            order = SortOrder(order);
            if (!IsColumnName(sortColumn))
            {
                sortColumn = null;
            }
            string orderby = string.Empty;
            // A custom sort is used only when both parts survived validation; for example,
            // sortColumn "a.xxmc" with order "DESC" gives "a.xxmc DESC". Otherwise the fixed
            // multi-column ordering below applies.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                //有排序
                orderby = string.Format("{0} {1}", sortColumn, order);
            }
            else
            {
                // Every column takes the same direction. When order is null or empty, the
                // placeholders become empty and each column falls back to SQL Server's default
                // ascending order.
                orderby = string.Format(" a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }
            StringBuilder requestSQL = new StringBuilder();
            // {0} is the database qualifier and {1} is the ORDER BY text for ROW_NUMBER. The comma
            // joins with matching WHERE conditions act as inner joins, so a school with no
            // matching region, lsgxdm, xxlbdm or cxfldm row does not appear. Because the WHERE is
            // already open, every filter appended below can start with and.
            string GlobalSql =
                @"
                    SELECT
                        ROW_NUMBER() OVER(ORDER BY {1}) AS num,
	                    a.SchoolID AS SchoolID, a.XXDM AS XXDM, a.XXMC AS XXMC, a.XXMCSZM AS XXMCSZM,
                        a.JSZ AS JSZ,a.PHX AS PHX,a.MZXX AS MZXX,a.EDUC AS EDUC,a.PROV AS PROV,a.CITY AS CITY,a.COUN AS COUN,
	                    a.DQDM AS DQDM, a.DQDMAll AS DQDMAll, a.LSGXDM AS LSGXDM, a.XXLBDM AS XXLBDM,
	                    a.CXFLDM AS CXFLDM, a.JGS AS JGS, a.JGSSYTJ AS JGSSYTJ, a.SFZDY AS SFZDY,
	                    a.XXLBDMSFKXG AS XXLBDMSFKXG, a.GXSXDM AS GXSXDM, a.SYQK AS SYQK,
	                    a.ZXXXXDM AS ZXXXXDM, a.ZXXLB AS ZXXLB, a.Ver AS Ver, a.Updater AS Updater,
	                    a.UpdateTime AS UpdateTime, a.Tel AS Tel, b.DQMC AS dqmc, c.LSGXMC AS lsgxmc,
	                    d.XXLBMC AS xxlbmc, e.CXFLMC AS cxflmc
                    FROM
	                    {0}.dbo.schoolinfo a,
	                    {0}.dbo.regioninfo b,
	                    {0}.dbo.lsgxdminfo c,
	                    {0}.dbo.xxlbdminfo d,
	                    {0}.dbo.cxfldminfo e
                    WHERE
	                    a.DQDM = b.DQDM
                        AND a.LSGXDM = c.LSGXDM
                        AND a.XXLBDM = d.xxlbdm
                        AND a.CXFLDM = e.cxfldm
                ";
            // Same projection as GlobalSql. Here schoolinfo and regioninfo come from the
            // connection's own database, while the three code tables are still read from
            // DBCodeName through {0}.
            string LocalSql =
                @"
                    SELECT
                        ROW_NUMBER() OVER(ORDER BY {1}) AS num,
	                    a.SchoolID AS SchoolID, a.XXDM AS XXDM, a.XXMC AS XXMC, a.XXMCSZM AS XXMCSZM,
                        a.JSZ AS JSZ,a.PHX AS PHX,a.MZXX AS MZXX,a.EDUC AS EDUC,a.PROV AS PROV,a.CITY AS CITY,a.COUN AS COUN,
	                    a.DQDM AS DQDM, a.DQDMAll AS DQDMAll, a.LSGXDM AS LSGXDM, a.XXLBDM AS XXLBDM,
	                    a.CXFLDM AS CXFLDM, a.JGS AS JGS, a.JGSSYTJ AS JGSSYTJ, a.SFZDY AS SFZDY,
	                    a.XXLBDMSFKXG AS XXLBDMSFKXG, a.GXSXDM AS GXSXDM, a.SYQK AS SYQK,
	                    a.ZXXXXDM AS ZXXXXDM, a.ZXXLB AS ZXXLB, a.Ver AS Ver, a.Updater AS Updater,
	                    a.UpdateTime AS UpdateTime, a.Tel AS Tel, b.DQMC AS dqmc, c.LSGXMC AS lsgxmc,
	                    d.XXLBMC AS xxlbmc, e.CXFLMC AS cxflmc
                    FROM
	                    dbo.schoolinfo a,
	                    dbo.regioninfo b,
	                    {0}.dbo.lsgxdminfo c,
	                    {0}.dbo.xxlbdminfo d,
	                    {0}.dbo.cxfldminfo e
                    WHERE
	                    a.DQDM = b.DQDM
                        AND a.LSGXDM = c.LSGXDM
                        AND a.XXLBDM = d.xxlbdm
                        AND a.CXFLDM = e.cxfldm
                ";

            // The chosen ordering goes into the ROW_NUMBER window, so num numbers the rows in the
            // requested sort before any paging is applied.
            if (global)
            {
                requestSQL.AppendFormat(GlobalSql, SqlHelper.DBCodeName, orderby);

            }
            else
            {

                requestSQL.AppendFormat(LocalSql, SqlHelper.DBCodeName, orderby);
            }

            //地区代码，不为空时，或逻辑拼接
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                // Same prefix OR-group as in Count, applied to a.dqdm; a "00" entry again disables
                // region filtering.
                var DQDMs = new List<string>();
                foreach (var i in dqdms)
                {
                    DQDMs.Add(string.Format(" (a.dqdm like '{0}%') ", (i ?? string.Empty).Replace("'", "''")));
                }
                requestSQL.AppendFormat(" and ({0}) ", string.Join(" or ", DQDMs));
            }

            //学校代码或学校名称
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                // Contains match on either a.xxdm or a.xxmc, with quotes doubled; a blank or
                // whitespace-only value adds nothing.
                requestSQL.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", searchxxdmorxxmc.Replace("'", "''"));

            }

            //学校名拼首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                // Prefix match on a.xxmcszm only.
                requestSQL.AppendFormat(" and a.xxmcszm like '{0}%'", searchxxdmfirstchar.Replace("'", "''"));
            }

            //隶属关系
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Numeric IN list; a null or empty array leaves lsgxdm unrestricted. The two
                // following arrays behave the same way.
                requestSQL.AppendFormat(" and a.lsgxdm in ({0})", string.Join<Int16>(",", lsgxdms));
            }

            //学校类别
            if (xxlbdms != null && xxlbdms.Length > 0)
            {

                requestSQL.AppendFormat(" and a.xxlbdm in ({0})", string.Join<Int16>(",", xxlbdms));
            }

            //城乡分类
            if (cxfldms != null && cxfldms.Length > 0)
            {
                requestSQL.AppendFormat(" and a.cxfldm in ({0})", string.Join<Int16>(",", cxfldms));
            }

            //根地区代码或地区名称
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {

                // Matches region names through the b alias as well as dqdm prefixes. Its position
                // at the end does not matter, because all clauses are ANDed.
                requestSQL.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", searchdqdmordqmc.Replace("'", "''"));

            }

            string requestSQLstr = requestSQL.ToString();

            // Paging applies only to a positive length other than Int32.MaxValue; 0, a negative
            // value or MaxValue return every matching row. num starts at 1, so index is a 0-based
            // offset: index 20 with length 10 gives num>=21 AND num<31, which is rows 21 to 30.
            if (length > 0 && length != Int32.MaxValue)
            {
                // The query is wrapped in a CTE because a ROW_NUMBER result cannot be filtered in
                // the WHERE of the same SELECT that computes it.
                requestSQLstr = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}"
                    , requestSQLstr, index + 1, index + 1 + length);
            }
            // The using block disposes the reader even if building a ModelSchoolInfo throws. Each
            // row is mapped by the ModelSchoolInfo constructor that takes the reader.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, requestSQLstr))
            {
                while (dr.Read())
                {
                    Schools.Add(new Model.ModelSchoolInfo(dr));
                }
            }
            return Schools;
        }

        /// <summary>
        /// 查询学校，返回dataTable
        /// 
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="searchxxdmorxxmc"></param>
        /// <param name="searchxxdmfirstchar"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="cxfldms"></param>
        /// <param name="index">分页时起始行</param>
        /// <param name="length">分页时行数</param>
        /// <param name="sortColumn">排序列名</param>
        /// <param name="order">升序或降序asc  desc</param>
        /// <param name="global">是否访问全局表</param>
        /// <returns></returns>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, Int16[] lsgxdms, Int16[] xxlbdms, Int16[] cxfldms, Int32 index, Int32 length, string sortColumn, string order, bool global)
        {

            // Sort input is validated exactly as in SelectSchool, because sortColumn and order are
            // again spliced into the SQL text.
            order = SortOrder(order);
            if (!IsColumnName(sortColumn))
            {
                sortColumn = null;
            }
            string orderby = string.Empty;

            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                //有排序
                orderby = string.Format("{0} {1}", sortColumn, order);
            }
            else
            {
                // Same fixed ordering as SelectSchool when no valid sort column was given. An
                // empty order leaves each column at the default ascending direction.
                orderby = string.Format(" a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }
            StringBuilder requestSQL = new StringBuilder();
            if (global)
            {
                // The returned DataTable's columns are named after the display aliases in this
                // SELECT, and num is included alongside them.
                requestSQL.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1}) AS num, a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM {0}.dbo.schoolinfo a,{0}.dbo.regioninfo b, {0}.dbo.lsgxdminfo c,{0}.dbo.xxlbdminfo d,{0}.dbo.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm",
                    SqlHelper.DBCodeName, orderby);
            }
            else
            {

                // Local form: schoolinfo and regioninfo come from the connection's database, and
                // the three code tables come from DBCodeName.
                requestSQL.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1}) AS num, a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况  FROM schoolinfo a,regioninfo b, {0}.dbo.lsgxdminfo c,{0}.dbo.xxlbdminfo d,{0}.dbo.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm",
                    SqlHelper.DBCodeName, orderby);
            }
            //地区代码，不为空时，或逻辑拼接
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                var DQDMs = new List<string>();
                foreach (var i in dqdms)
                {
                    DQDMs.Add(string.Format(" (a.dqdm like '{0}%') ", (i ?? string.Empty).Replace("'", "''")));
                }
                requestSQL.AppendFormat(" and ({0}) ", string.Join(" or ", DQDMs));
            }

            //学校代码或学校名称
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                requestSQL.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", searchxxdmorxxmc.Replace("'", "''"));

            }

            //学校名拼首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                requestSQL.AppendFormat(" and a.xxmcszm like '{0}%'", searchxxdmfirstchar.Replace("'", "''"));
            }

            //隶属关系
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                requestSQL.AppendFormat(" and a.lsgxdm in ({0})", string.Join<Int16>(",", lsgxdms));
            }

            //学校类别
            if (xxlbdms != null && xxlbdms.Length > 0)
            {

                requestSQL.AppendFormat(" and a.xxlbdm in ({0})", string.Join<Int16>(",", xxlbdms));
            }

            //城乡分类
            if (cxfldms != null && cxfldms.Length > 0)
            {
                requestSQL.AppendFormat(" and a.cxfldm in ({0})", string.Join<Int16>(",", cxfldms));
            }
            // paged uses the same rule as SelectSchool: a positive length other than
            // Int32.MaxValue.
            bool paged = length > 0 && length != Int32.MaxValue;
            //排序
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order) && !paged)
            {
                // An ORDER BY is added only to unpaged queries, because SQL Server rejects ORDER
                // BY inside a CTE unless TOP or similar is present. When sortColumn was rejected,
                // no ORDER BY is appended in either case.
                requestSQL.AppendFormat(" ORDER BY {0} {1}", sortColumn, order);
            }
            string requestSQLstr = requestSQL.ToString();

            if (paged)
            {
                // Same 1-based window as SelectSchool: index 0 with length 50 keeps num 1 to 50.
                requestSQLstr = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}"
                    , requestSQLstr, index + 1, index + 1 + length);
            }

            // The whole result is returned as one table through the shared helper.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, requestSQLstr);
        }
        /// <summary>
        /// 单个学校查询（默认根据年份）
        /// </summary>
        /// <param name="xxdm"></param>
        /// <param name="datasetName">可缺省，默认数据库名+.+dbo*+xxdm年份后3位，如BJ.dbo2510XXDM</param>
        /// <param name="global"></param>
        /// <returns></returns>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo")
        {
            // Returns null when no row matches. If several rows share the XXDM, only the first one
            // read is used.
            ModelSchoolInfo SchoolInfo = null;
            string seleceSql = string.Empty;
            if (string.IsNullOrEmpty(datasetName))
            {
                // Without datasetName, the table is dbo.{table} in the connection's database, or
                // DBCodeName.dbo.{table} when global is set. With the defaults this gives SELECT *
                // FROM dbo.schoolinfo WHERE XXDM=@XXDM.
                seleceSql = string.Format("SELECT * FROM {0}dbo.{1} WHERE XXDM=@XXDM"
                    , global ? SqlHelper.DBCodeName + "." : ""
                    , datatableName);
            }
            else
            {
                // A non-empty datasetName overrides global and becomes the database qualifier, so
                // datasetName "X" reads X.dbo.schoolinfo. Both names go into the text as written;
                // only XXDM is passed as a parameter.
                seleceSql = string.Format("SELECT * FROM {0}dbo.{1} WHERE XXDM=@XXDM"
                    , datasetName + "."
                    , datatableName);
            }
            // A null xxdm is sent as an empty string, so it matches only rows whose XXDM is the
            // empty string.
            DbParameter[] parameters = { new SqlParameter("@XXDM", xxdm ?? string.Empty) };
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, seleceSql, parameters))
            {
                if (dr.Read())
                {
                    SchoolInfo = new ModelSchoolInfo(dr);
                }
            }
            return SchoolInfo;
        }

        /// <summary>
        /// 根据地区代码查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectSchool(string dqdm)
        {
            string sql = "select * from schoolinfo where dqdm like @DQDM";
            // dqdm is used as a prefix. A null dqdm concatenates to just "%", which matches every
            // row with a non-null dqdm.
            DbParameter[] parameters = { new SqlParameter("@DQDM", dqdm + "%") };
            var dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sql, parameters);
            // Returns null rather than an empty table when no rows match, so callers have to check
            // for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 重载，根据条件构建
        /// </summary>
        /// <param name="filer">where语句</param>
        /// <returns></returns>
        public System.Data.DataTable SelectSchoolByWhere(string filer)
        {
            // filer is inserted unchanged as the entire condition after WHERE. As in
            // SelectSchool(dqdm), the method returns null when no rows match.
            string sql = string.Format("select * from schoolinfo where  {0}", filer);
            var dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 查询学校详细信息,根据单个学校代码查询
        /// </summary>
        /// <returns>检索到的单个学校详细信息可能为 null</returns>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            ModelSchoolInfo SchoolInfo = null;
            // {0} is either empty or DBCodeName plus a dot and qualifies schoolinfo and
            // regioninfo; {1} always qualifies the three code tables with DBCodeName. Because
            // these are inner JOINs, a school lacking any matching lookup row yields null, just
            // like an unknown XXDM.
            string seleceSql = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {0}dbo.schoolinfo s JOIN {0}dbo.regioninfo r ON s.DQDM=r.DQDM JOIN {1}.dbo.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {1}.dbo.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {1}.dbo.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM=@XXDM"
                , global ? SqlHelper.DBCodeName + "." : ""
                , SqlHelper.DBCodeName);
            DbParameter[] parameters = { new SqlParameter("@XXDM", xxdm ?? string.Empty) };
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, seleceSql, parameters))
            {
                if (dr.Read())
                {
                    SchoolInfo = new ModelSchoolInfo(dr);
                }
            }
            return SchoolInfo;
        }

        /// <summary>
        /// 查询地区下所有学校
        /// </summary>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            List<ModelSchoolInfo> SchoolInfoS = new List<ModelSchoolInfo>();
            // All five tables are unqualified here, so the lookup tables also come from the
            // connection's database, unlike in SelectDetail.
            string seleceSql = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            //只有地区代码为本省、本市、本区，查询全部本地学校
            if (dqdm != "00" && dqdm.Length > 1)
            {
                // Filtering happens only when dqdm is not "00" and has at least two characters;
                // "00", a single character or an empty string return every school. dqdm must not
                // be null, because its Length is read. The @DQDM parameter is passed either way,
                // even when the SQL does not use it.
                seleceSql = string.Format("{0} WHERE r.DQDM LIKE @DQDM   ", seleceSql);
            }
            DbParameter[] parameters = { new SqlParameter("@DQDM", dqdm + "%") };

            var dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, seleceSql, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                // An empty list, not null, is returned when nothing matches.
                return SchoolInfoS;
            }
            SchoolInfoS = ModelSchoolInfo.DataTableToList(dt);
            return SchoolInfoS;
        }

        /// <summary>
        /// 查询地区下所有学校
        /// </summary>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, Int16[] lsgxdms, Int16[] xxlbdms)
        {
            // An empty list is returned when the query yields no rows.
            List<ModelSchoolInfo> SchoolInfoS = new List<ModelSchoolInfo>();
            StringBuilder sbwhere = new StringBuilder();
            string seleceSql = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            sbwhere.Append(seleceSql);
            //地区代码，不为空时，或逻辑拼接
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                var DQDMs = new List<string>();
                foreach (var i in dqdms)
                {
                    DQDMs.Add(string.Format(" (r.dqdm like '{0}%') ", (i ?? string.Empty).Replace("'", "''")));
                }
                sbwhere.AppendFormat(" and ({0}) ", string.Join(" or ", DQDMs));
            }
            //隶属关系
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                sbwhere.AppendFormat(" and ls.lsgxdm in ({0})", string.Join<Int16>(",", lsgxdms));
            }

            //学校类别
            if (xxlbdms != null && xxlbdms.Length > 0)
            {

                sbwhere.AppendFormat(" and lb.xxlbdm in ({0})", string.Join<Int16>(",", xxlbdms));
            }
            
            var dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbwhere.ToString());
            if (dt == null || dt.Rows.Count == 0)
            {
                return SchoolInfoS;
            }
            SchoolInfoS = ModelSchoolInfo.DataTableToList(dt);
            return SchoolInfoS;
        }

        /// <summary>
        /// 查询指定单位下所有合并学校详细信息
        /// </summary>
        /// <param name="xxdm">要查询单位的学校代码</param>
        /// <returns>检索到的非空</returns>
        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {
            List<ModelSchoolInfo> SchoolInfoS = new List<ModelSchoolInfo>();
            // Finds rows whose ZXXXXDM equals xxdm, leaving out the row whose own XXDM is xxdm.
            // One parameter serves both comparisons, and a null xxdm is sent as an empty string.
            string seleceSql = "SELECT * FROM schoolinfo WHERE ZXXXXDM=@XXDM AND  XXDM<>@XXDM";
            DbParameter[] parameters = { new SqlParameter("@XXDM", xxdm ?? string.Empty) };
            var dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, seleceSql, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                // Returns an empty list, never null, so callers can iterate the result directly.
                return SchoolInfoS;
            }
            SchoolInfoS = ModelSchoolInfo.DataTableToList(dt);
            return SchoolInfoS;

        }

        /// <summary>
        /// 增加一学校
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="model"></param>
        /// <param name="datatableName">数据集名或数据表名，默认情况是数据表名</param>
        /// <param name="datasetName">正常情况这个可以不设，应该要设置datatableName</param>
        /// <returns></returns>
        public bool Insert(DbTransaction trans, IxvoLia.Model.ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty datasetName gets a trailing dot so that it forms db.dbo.table. An empty
            // datasetName leaves dbo.table in the connection's database. Both names are inserted
            // as text.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}dbo.{1}(", datasetName, datatableName);
            strSql.Append("JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");

            strSql.Append(") values (");
            strSql.Append("@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM");
            strSql.Append(") ");
            // Values are assigned by index below, so this array must stay in the same order as the
            // column and placeholder lists above; adding a column means changing all three
            // together. Columns not listed, such as SchoolID or JSZ, are left to the table's own
            // handling of omitted columns.
            SqlParameter[] parameters = {
					new SqlParameter("@JGS", SqlDbType.SmallInt,3),
					new SqlParameter("@JGSSYTJ", SqlDbType.SmallInt,3),
					new SqlParameter("@SFZDY", SqlDbType.SmallInt,1),
					new SqlParameter("@XXLBDMSFKXG", SqlDbType.SmallInt,1),
					new SqlParameter("@GXSXDM", SqlDbType.SmallInt,2),
					new SqlParameter("@SYQK", SqlDbType.SmallInt,1),
					new SqlParameter("@ZXXXXDM", SqlDbType.VarChar,11),
					new SqlParameter("@ZXXLB", SqlDbType.SmallInt,1),
					new SqlParameter("@Ver", SqlDbType.BigInt,20),
					new SqlParameter("@Updater", SqlDbType.VarChar,20),
					new SqlParameter("@XXDM", SqlDbType.VarChar,11),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Tel", SqlDbType.VarChar,13),
					new SqlParameter("@XXMC", SqlDbType.VarChar,150),
					new SqlParameter("@XXMCSZM", SqlDbType.VarChar,150),
					new SqlParameter("@DQDM", SqlDbType.VarChar,9),
					new SqlParameter("@DQDMAll", SqlDbType.VarChar,9),
					new SqlParameter("@LSGXDM", SqlDbType.SmallInt,2),
					new SqlParameter("@XXLBDM", SqlDbType.SmallInt,5),
					new SqlParameter("@CXFLDM", SqlDbType.SmallInt,3)};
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
            // UpdateTime is sent as a yyyy-MM-dd string into a DateTime parameter, so the time of
            // day is dropped and the stored value falls at midnight of that day.
            parameters[11].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            parameters[12].Value = model.Tel;
            parameters[13].Value = model.XXMC;
            parameters[14].Value = model.XXMCSZM;
            parameters[15].Value = model.DQDM;
            parameters[16].Value = model.DQDMAll;
            parameters[17].Value = model.LSGXDM;
            parameters[18].Value = model.XXLBDM;
            parameters[19].Value = model.CXFLDM;
            // Runs inside the caller's transaction, so committing or rolling back stays with the
            // caller. Returns true when at least one row was inserted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strSql.ToString(), parameters) > 0;
        }

        #region 历史数据导入

        /// <summary>
        /// 学校转送
        /// 
        /// 特例：
        /// 
        /// 如果没有dwdm，并且dqdm为空或者以00开头的，将整个数据集转送到目标数据库中
        /// </summary>
        /// <param name="TargetDBName">目标数据库名，不加年份后三位</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dwdm">单位代码，可以没有，有就限制转送范围</param>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            // The three statements differ only in their WHERE: none, a dqdm prefix, or a dwdm
            // match. Each copies the same 27 named columns from DBCodeName.dbo.schoolinfo into
            // TargetDBName.dbo.schoolinfo, so columns outside that list, SchoolID among them, are
            // not copied.
            string insertCondition = string.Empty;
            if (string.IsNullOrEmpty(dwdm))
            {
                //如果地区代码为空或者以“00”开头，则转送全部
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    // Reached when dwdm is empty and dqdm is null, empty or starts with "00":
                    // every row is copied.
                    insertCondition = string.Format("insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.schoolinfo", TargetDBName, SqlHelper.DBCodeName);
                }
                else
                {
                    // dqdm acts as a prefix, so "12" copies every row whose dqdm begins with 12.
                    insertCondition = string.Format("insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.schoolinfo where dqdm like '{2}%'", TargetDBName, SqlHelper.DBCodeName, dqdm.Replace("'", "''"));
                }
            }
            else
            {
                // When dwdm is set, dqdm is ignored. The row whose xxdm equals dwdm and every row
                // whose ZXXXXDM equals dwdm are copied together.
                insertCondition = string.Format("insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'", TargetDBName, SqlHelper.DBCodeName, dwdm.Replace("'", "''"));
            }
            // The target table is not cleared first, so each call appends the selected rows.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(insertCondition);
        }

        /// <summary>
        /// 转送
        /// 
        /// 特例：
        /// 
        /// 如果以00开头，将整个数据集转送到目标数据库中
        /// </summary>
        /// <param name="TargetDBName">持久库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="datasetName">保存上报数据的数据集名</param>
        public void CopyInto(string TargetDBName, string dqdm, string datasetName, int index)
        {
            string insertCondition = string.Empty;
            string DQDMCondition = string.Empty;
            //判断此数据集中是否存在数据表
            string SelectCondition = string.Format("SELECT * FROM dbo.SysObjects WHERE ID = object_id(N'{0}') AND OBJECTPROPERTY(ID, 'IsTable') = 1", datasetName);
            if (SqlHelper.DataBaseHelper.GetDataTable(SelectCondition).Rows.Count > 0)
            {
                //判断包含地区代码“999999999”附加条件
                if (dqdm.Length > 2)
                {
                    // For a dqdm longer than two characters, rows stored under "00" and under each
                    // even-length prefix of dqdm are added. For "110105" the loop runs three times
                    // and adds '11', '1101' and '110105'; an odd length such as 5 stops at the
                    // four-character prefix. dqdm must not be null.
                    DQDMCondition += " OR dqdm='00' ";
                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        DQDMCondition += string.Format(" OR dqdm='{0}'", dqdm.Substring(0, (i + 1) * 2).Replace("'", "''"));
                    }
                }
                // select * copies every column by position, so the source and target tables named
                // datasetName must have the same column layout. All conditions are ORed: the dqdm
                // prefix, the fixed dqdm value, then the exact matches appended from
                // DQDMCondition.
                insertCondition = string.Format("insert into {0}.dbo.{3} select * from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, dqdm.Replace("'", "''"), datasetName);
                insertCondition += DQDMCondition;

                // As in the other CopyInto, rows are appended without clearing the target first.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(insertCondition);
            }
        }

        #endregion

        /// <summary>
        /// 根据地区代码查询学校，以升序排序
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<IxvoLia.Model.ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<IxvoLia.Model.ModelSchoolInfo> schoolInfos = new ObservableCollection<ModelSchoolInfo>();
            //主体内容
            string seleceSql = "SELECT * FROM schoolinfo WHERE DQDM=@DQDM ORDER BY XXDM,ZXXXXDM,ZXXLB";
            // Matches dqdm exactly, not as a prefix as SelectSchool(dqdm) does, and a null dqdm
            // becomes an empty string. Rows come back ordered by XXDM, then ZXXXXDM, then ZXXLB.
            DbParameter[] parameters = { new SqlParameter("@DQDM", dqdm ?? string.Empty) };

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, seleceSql, parameters))
            {
                while (dr.Read())
                {
                    schoolInfos.Add(new Model.ModelSchoolInfo(dr));
                }
            }
            return schoolInfos;
        }

        /// <summary>
        /// 根据学校代码查询学校
        /// </summary>
        /// <param name="xxdms"></param>
        /// <returns></returns>
        public ObservableCollection<IxvoLia.Model.ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            ObservableCollection<IxvoLia.Model.ModelSchoolInfo> schoolInfos = new ObservableCollection<ModelSchoolInfo>();
            StringBuilder seleceSql = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            // An empty array returns an empty collection without querying. xxdms itself must not
            // be null, because its Length is read.
            if (xxdms.Length == 0)
            {
                return schoolInfos;
            }
            seleceSql.Append("select * from schoolinfo where ");
            // Each code gets its own numbered parameter inside one parenthesized OR group;
            // {"a","b"} builds ( xxdm=@XXDM0 or xxdm=@XXDM1 ). Null entries are sent as empty
            // strings. Duplicate codes add duplicate conditions, but each matching row is still
            // returned once.
            for (int i = 0; i < xxdms.Length; i++)
            {
                if (i == 0)
                {
                    seleceSql.AppendFormat(" ( xxdm=@XXDM{0} ", i);
                }
                else
                {
                    seleceSql.AppendFormat(" or xxdm=@XXDM{0} ", i);
                }
                parameters.Add(new SqlParameter("@XXDM" + i, xxdms[i] ?? string.Empty));
            }
            seleceSql.Append(")");
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, seleceSql.ToString(), parameters.ToArray()))
            {
                while (dr.Read())
                {
                    schoolInfos.Add(new Model.ModelSchoolInfo(dr));
                }
            }
            return schoolInfos;
        }
        /// <summary>
        /// 学校便势
        /// </summary>
        /// <param name="dqdms"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectXXBS(System.Collections.Generic.List<string> dqdms)
        {
            //是否有按地区检索
            if (dqdms == null || dqdms.Count == 0)
            {
                // A null or empty list returns null instead of a table.
                return null;
            }
            string conditionDqdm = string.Empty;
            string strSql = string.Empty;
            //按登录用户地区检索
            if (dqdms[0] != "00")
            {
                // Only dqdms[0] is checked for "00"; when it is "00", every non-null xxbs is
                // listed. Otherwise every entry, including any later "00", becomes a prefix:
                // {"11","12"} gives and ( dqdm like '11%' or dqdm like '12%' ).
                for (int i = 0; i < dqdms.Count; i++)
                {
                    if (i == 0)
                    {
                        conditionDqdm += string.Format(" and ( dqdm like '{0}%' ", (dqdms[i] ?? string.Empty).Replace("'", "''"));
                    }
                    else
                    {
                        conditionDqdm += string.Format(" or dqdm like '{0}%' ", (dqdms[i] ?? string.Empty).Replace("'", "''"));
                    }
                }
                conditionDqdm += ")";
            }
            // DISTINCT lists each xxbs value once, and rows with a null xxbs are excluded before
            // the region condition applies.
            strSql = string.Format("select DISTINCT(xxbs) from schoolinfo where xxbs is not null {0}", conditionDqdm);
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 获取对应等级的学校便势列表
        /// </summary>
        /// <param name="dqdm">当前登录用户地区</param>
        /// <param name="levelnum">便势所属等级</param>
        /// <returns></returns>
        public System.Data.DataTable SelectXXBS(string dqdm, int levelnum)
        {
            // A null or empty dqdm returns null without querying.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string conditionLevelNum = string.Empty;
            switch (levelnum)
            {
                //部属
                case -1:
                    // -1 returns only rows whose levelnum is -1, whatever dqdm is.
                    conditionLevelNum = " levelnum=-1 ";
                    break;
                //省
                case 0:
                    // 0 also returns rows stored under exactly this dqdm.
                    conditionLevelNum = string.Format(" dqdm='{0}' or levelnum=-1 ", dqdm.Replace("'", "''"));
                    break;
                //市
                case 1:
                    // 1 also accepts rows stored under the first two characters of dqdm, so dqdm
                    // needs at least two characters.
                    conditionLevelNum = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", dqdm.Replace("'", "''"), dqdm.Substring(0, 2).Replace("'", "''"));
                    break;
                //区县、学校 不用区分
                case 2:
                case 3:
                    //市级用户
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        // For levels 2 and 3, a trimmed dqdm ending in seven zeros is handled like
                        // level 1: "120000000" gives dqdm='120000000' or dqdm='12'.
                        conditionLevelNum = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", dqdm.Replace("'", "''"), dqdm.Substring(0, 2).Replace("'", "''"));
                    }
                    else
                    {
                        // Otherwise the four- and two-character prefixes are also matched exactly:
                        // "123456789" gives '123456789', '1234' and '12'. dqdm needs at least four
                        // characters here, and the prefixes come from the untrimmed value.
                        conditionLevelNum = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 "
                           , dqdm.Replace("'", "''")
                           , dqdm.Substring(0, 4).Replace("'", "''")
                           , dqdm.Substring(0, 2).Replace("'", "''"));
                    }
                    break;
            }
            // Each branch produces a plain OR list, and that list is the entire WHERE of the
            // query.
            string strSql = string.Format("select levelnum,CLASSIFICATION from schoolclassificationinfo where {0} "
                , conditionLevelNum);
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 查询指定学校所有分支部，不包括自己
        /// </summary>
        /// <param name="xxdm"></param>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllFSB(string xxdm, bool global = false)
        {
            //去掉分站标识码后的前缀
            string fzbsm = xxdm.Substring(0, xxdm.Count() - 1);
            // fzbsm is xxdm with its last character removed, so xxdm must be non-null with at
            // least one character. The query returns every XXDM starting with that prefix except
            // xxdm itself; for "ABC1" the pattern is ABC%, so ABC2 or ABC are returned but ABC1 is
            // not.
            List<ModelSchoolInfo> SchoolInfoS = new List<ModelSchoolInfo>();
            // Qualifiers follow SelectDetail: schoolinfo and regioninfo are qualified only when
            // global is set, and the code tables always come from DBCodeName. The inner joins drop
            // any row that lacks a lookup match.
            string seleceSql = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {0}dbo.schoolinfo s JOIN {0}dbo.regioninfo r ON s.DQDM=r.DQDM JOIN {1}.dbo.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {1}.dbo.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {1}.dbo.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM like @FZBSM and s.XXDM != @XXDM"
                , global ? SqlHelper.DBCodeName + "." : ""
                , SqlHelper.DBCodeName
                );
            DbParameter[] parameters = { new SqlParameter("@FZBSM", fzbsm + "%"), new SqlParameter("@XXDM", xxdm) };
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, seleceSql, parameters))
            {
                while (dr.Read())
                {
                    SchoolInfoS.Add(new ModelSchoolInfo(dr));
                }
            }
            return SchoolInfoS;
        }

        /// <summary>
        /// 导出元素Schoolclassificationinfo以及xml数据
        /// 如果没有则返回空值
        /// </summary>
        /// <returns>改分类名称和学校便势等级，按从大到小的顺序，没有返回 Null</returns>
        public XElement SelectAllSchoolclassificationinfo()
        {
            // The element comes entirely from SchoolHelper.GetElement for the
            // schoolclassificationinfo name, so the null case and ordering described above depend
            // on that helper.
            return SchoolHelper.GetElement("schoolclassificationinfo");
        }

        /// <summary>
        /// Null or empty input is returned unchanged, asc or desc in any letter case comes back
        /// trimmed, and anything else becomes an empty string. For example, " DESC " becomes
        /// "DESC", while "asc;x" becomes empty, which callers treat as no explicit direction.
        /// </summary>
        private static string SortOrder(string order)
        {
            if (string.IsNullOrEmpty(order))
            {
                return order;
            }
            string value = order.Trim();
            if (value.Equals("asc", StringComparison.OrdinalIgnoreCase) || value.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                return value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Accepts only letters, digits, underscore and dot, so a qualified name like a.xxmc passes
        /// while "xxmc desc" fails on the space. char.IsLetterOrDigit accepts Unicode letters too,
        /// so non-Latin names also pass. Null or empty input returns false.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
