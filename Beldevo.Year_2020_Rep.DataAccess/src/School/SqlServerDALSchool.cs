/*
 * Builds and runs SQL Server queries against a school table joined to a region table and to code
 * lookup tables for subordination, school category and urban/rural class. The search methods start
 * from a base SELECT and add one condition per optional filter, only when that input is non-null
 * and non-empty. String inputs pass through EscapeSqlLiteral before being placed inside quoted
 * literals. Numeric code arrays are joined straight into IN lists. A global flag, or a database
 * name from the caller, switches table references between the connection's current database and
 * another one, qualified through SqlHelper.DBCodeName or the given name. Other methods look up
 * single schools by a parameterised code, copy rows between databases with INSERT…SELECT, and
 * insert one row inside a transaction the caller owns.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Data.SqlTypes;
using System.Data.Common;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model.Enums;
using System.Xml.Linq;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.School
{
    /// <summary>
    /// 学校信息数据访问类
    /// </summary>
    public class SqlServerDALSchool : IDALSchool
    {
        /// <summary>
        /// 查询学校数统计
        /// </summary>
        /// <param name="dqdms">行政区划代码数组</param>
        /// <param name="searchxxdmorxxmc">学校代码或者学校名称查询条件</param>
        /// <param name="searchxxdmfirstchar">学校代码首字母查询条件</param>
        /// <param name="lsgxdms">隶属关系代码数组</param>
        /// <param name="xxlbdms">学校类别代码数组</param>
        /// <param name="cxfldms">城乡分类代码数组</param>
        /// <param name="global">是否跨年度,默认为false,查询当前年度的数据库</param>
        /// <param name="searchedDQDMorDQMC">行政区划代码或者名称</param>
        /// <returns>返回查询到的数值</returns>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, 
            short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null , 
            SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.AllSchool, bool bContainsFenXiao = false)
        {

            // The query text is chosen first and the WHERE clause is appended at the end, only
            // when at least one condition was collected.
            string sql = string.Empty;

            // When global is set, both tables are read from the database named by
            // SqlHelper.DBCodeName instead of the current one.
            if (global)
            {
                // The {0} placeholder appears twice, so schoolinfo and regioninfo are both
                // qualified with the same database name, for example Name.dbo.schoolinfo.
                sql = string.Format("select count(1) from {0}.dbo.schoolinfo s join {0}.dbo.regioninfo r on s.dqdm=r.dqdm ",
                    SqlHelper.DBCodeName);
            }
            else
            {
                // Unqualified table names resolve in whatever database the connection managed by
                // SqlHelper is currently using.
                sql = "select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm  ";
            }

            #region 拼接where条件语句

            //拼接where条件语句
            List<string> listWhereConditions = new List<string>();

            //地区代码
            if (dqdms != null && dqdms.Length > 0)
            {
                // If any element is "00", no region condition is added at all, so "00" behaves as
                // "all regions" even when other codes are also present.
                if (!dqdms.Contains("00"))
                {
                    // Each code becomes a prefix match, and the matches are ORed. For example,
                    // {"52","5301"} gives " ( (s.dqdm like '52%') or (s.dqdm like '5301%') ) ",
                    // which selects every school whose region code starts with either value.
                    List<string> listDqdm = new List<string>();
                    foreach (string dqdm in dqdms)
                    {
                        // Trailing % makes this a prefix test. Any % or _ inside the code itself
                        // still acts as a LIKE wildcard, because EscapeSqlLiteral only doubles
                        // quotes.
                        listDqdm.Add(string.Format(" (s.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                    }
                    listWhereConditions.Add(string.Format(" ({0}) ", string.Join(" or ", listDqdm))); 
                }
            }

            //学校代码或VarChar/学校名称VarChar
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                // The outer test skips null, empty and whitespace-only text. With
                // bContainsFenXiao, the search also matches the zxxxxdm column, so schools whose
                // zxxxxdm contains the text are counted too.
                if (bContainsFenXiao)
                {
                    listWhereConditions.Add(string.Format(" ( s.xxdm like '%{0}%' or s.zxxxxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc)));
                }else
                {
                    // Substring match on either the school code or the school name, wrapped in
                    // parentheses so that its OR does not leak into the surrounding ANDs.
                    listWhereConditions.Add(string.Format(" ( s.xxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc)));
                }
            }

            //学校代码首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                // Prefix match on the xxmcszm column; like the other text filters, it is skipped
                // when the input is blank after trimming.
                listWhereConditions.Add(string.Format(" s.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar)));
            }

            //行政代码或者名称
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                // This filter uses IsNullOrEmpty rather than a trimmed check, so a whitespace-only
                // value is still applied. It matches a region-code prefix or a substring of the
                // joined region name r.dqmc.
                listWhereConditions.Add(string.Format(" ( s.dqdm like '{0}%' or r.dqmc like '%{0}%' ) ", EscapeSqlLiteral(searchedDQDMorDQMC)));
            }

            //隶属关系代码
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Short values are written unquoted. For example, {1,3} becomes " s.lsgxdm in
                // (1,3)".
                listWhereConditions.Add(string.Format(" s.lsgxdm in ({0})", string.Join(",", lsgxdms)));
            }

            //学校类别代码
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                listWhereConditions.Add(string.Format(" s.xxlbdm in ({0})", string.Join(",", xxlbdms)));
            }

            //城乡分类代码
            if (cxfldms != null && cxfldms.Length > 0)
            {
                listWhereConditions.Add(string.Format(" s.cxfldm in ({0})", string.Join(",", cxfldms)));
            }
            // The school-type option only applies when no explicit xxlbdms list was given, so an
            // explicit category list always takes precedence over schoolTypeOption.
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                // PrimarySchool keeps categories whose code text starts with '1', and
                // NoPrimarySchool keeps all others. AllSchool adds no condition.
                if (schoolTypeOption == SchoolTypeOptions.PrimarySchool)
                {
                    listWhereConditions.Add(" (s.xxlbdm like '1%') ");
                }else if(schoolTypeOption == SchoolTypeOptions.NoPrimarySchool)
                {
                    listWhereConditions.Add(" (s.xxlbdm not like '1%') ");
                } 
            }

            #endregion

            // Conditions are ANDed together. For example, a name search plus lsgxdms {2} gives
            // "... where  ( s.xxdm like '%x%' or s.xxmc like '%x%' )  and  s.lsgxdm in (2)".
            if (listWhereConditions.Count > 0)
            {
                sql = string.Format("{0} where {1}", sql, string.Join(" and ", listWhereConditions));
            }

            // The single COUNT(1) value is returned as an int through SqlHelper's generic scalar
            // call.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }
        /// <summary>
        /// 查询学校
        /// </summary>
        /// <param name="dqdms">行政区划代码数组</param>
        /// <param name="searchxxdmorxxmc">学校代码或者学校名称查询条件</param>
        /// <param name="searchxxdmfirstchar">学校代码首字母查询条件</param>
        /// <param name="lsgxdms">隶属关系代码数组</param>
        /// <param name="xxlbdms">学校类别代码数组</param>
        /// <param name="cxfldms">城乡分类代码数组</param>
        /// <param name="index">查询开始的索引号</param>
        /// <param name="length">查询的条数</param>
        /// <param name="sortColumn">排序的字段名称</param>
        /// <param name="order">排序方向</param>
        /// <param name="global">是否跨年度,默认为false,查询当前年度的数据库</param>
        /// <returns>返回ObservableCollection集合</returns>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global,string searchdqdmordqmc,
            SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.AllSchool, bool bContainsFenXiao = false)
        {

            // An empty collection is returned when no rows match, never null.
            ObservableCollection<ModelSchoolInfo> oc = new ObservableCollection<ModelSchoolInfo>();

            string strOrder = string.Empty;
            // A caller-supplied sort needs both a column and a direction. The pair is placed as-is
            // inside the ROW_NUMBER ORDER BY, so sortColumn must be valid SQL in the context of
            // aliases a to e.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strOrder = string.Format("{0} {1}", sortColumn, order);
            }
            else
            {
                // Default ordering applies the same direction to every column. If order is null or
                // empty, string.Format leaves it blank, and each column sorts ascending, for
                // example " a.dqdm ,b.dqmc ,...".
                strOrder = string.Format(" a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }

            StringBuilder sb = new StringBuilder();
            // Used when global is set. All five tables come from the database named in {0}, and
            // {1} receives the ordering for ROW_NUMBER. The comma joins with WHERE equalities act
            // as inner joins, so a school with no matching region or lookup row is left out.
            string finalSql = @"
                    SELECT
                        ROW_NUMBER() OVER(ORDER BY {1}) AS num,
	                    a.SchoolID AS SchoolID, a.XXDM AS XXDM, a.XXMC AS XXMC, a.XXMCSZM AS XXMCSZM,
                        a.JSZ AS JSZ,a.PHX AS PHX,a.MZXX AS MZXX,a.EDUC AS EDUC,a.PROV AS PROV,a.CITY AS CITY,a.COUN AS COUN,
	                    a.DQDM AS DQDM, a.DQDMAll AS DQDMAll, a.LSGXDM AS LSGXDM, a.XXLBDM AS XXLBDM,
	                    a.CXFLDM AS CXFLDM, a.JGS AS JGS, a.JGSSYTJ AS JGSSYTJ, a.SFZDY AS SFZDY,
	                    a.XXLBDMSFKXG AS XXLBDMSFKXG, a.GXSXDM AS GXSXDM, a.SYQK AS SYQK,
	                    a.ZXXXXDM AS ZXXXXDM, a.ZXXLB AS ZXXLB, a.Ver AS Ver, a.Updater AS Updater,
	                    a.UpdateTime AS UpdateTime, a.Tel AS Tel, a.XXHB AS XXHB,a.SYLDX AS SYLDX, b.DQMC AS dqmc, c.LSGXMC AS lsgxmc,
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

            // Used when global is not set. Schoolinfo and regioninfo come from the current
            // database, while the three lookup tables still come from the {0} database. Because
            // both templates already end in a WHERE clause, every filter below is appended with a
            // leading " and ".
            string notFinalSql = @"
                    SELECT
                        ROW_NUMBER() OVER(ORDER BY {1}) AS num,
	                    a.SchoolID AS SchoolID, a.XXDM AS XXDM, a.XXMC AS XXMC, a.XXMCSZM AS XXMCSZM,
                        a.JSZ AS JSZ,a.PHX AS PHX,a.MZXX AS MZXX,a.EDUC AS EDUC,a.PROV AS PROV,a.CITY AS CITY,a.COUN AS COUN,
	                    a.DQDM AS DQDM, a.DQDMAll AS DQDMAll, a.LSGXDM AS LSGXDM, a.XXLBDM AS XXLBDM,
	                    a.CXFLDM AS CXFLDM, a.JGS AS JGS, a.JGSSYTJ AS JGSSYTJ, a.SFZDY AS SFZDY,
	                    a.XXLBDMSFKXG AS XXLBDMSFKXG, a.GXSXDM AS GXSXDM, a.SYQK AS SYQK,
	                    a.ZXXXXDM AS ZXXXXDM, a.ZXXLB AS ZXXLB, a.Ver AS Ver, a.Updater AS Updater,
	                    a.UpdateTime AS UpdateTime, a.Tel AS Tel,a.XXHB AS XXHB,a.SYLDX AS SYLDX, b.DQMC AS dqmc, c.LSGXMC AS lsgxmc,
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


            // Both templates take the same two arguments, so only the FROM qualification differs
            // between the branches.
            if (global)
            {
                sb.AppendFormat(finalSql, SqlHelper.DBCodeName, strOrder);
            }
            else
            {
                sb.AppendFormat(notFinalSql, SqlHelper.DBCodeName, strOrder);
            }

            //拼装查询语句

            //地区代码
            if (dqdms != null && dqdms.Length > 0)
            {
                // Same region rule as in Count: any "00" disables the filter. Otherwise prefix
                // matches are ORed together and then ANDed onto the WHERE clause.
                if (!dqdms.Contains("00"))
                {
                    List<string> listDqdm = new List<string>();
                    foreach (string dqdm in dqdms)
                    {
                        listDqdm.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm))); 
                    }
                    sb.AppendFormat(" and ({0}) ", string.Join(" or ", listDqdm)); 
                }
            }

            //学校代码或VarChar/学校名称VarChar
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                // Same search rule as in Count, but on alias a. The fenxiao flag adds a.zxxxxdm to
                // the columns searched.
                if (bContainsFenXiao)
                {
                    sb.AppendFormat(" and ( a.xxdm like '%{0}%' or a.zxxxxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
                }else
                {
                    sb.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
                }
            }

            //学校代码首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                sb.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar));
            }

            //隶属关系代码
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Numeric codes are joined unquoted into the IN list, exactly as in Count.
                sb.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }

            //学校类别代码
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                sb.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }

            //城乡分类代码
            if (cxfldms != null && cxfldms.Length > 0)
            {
                sb.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }

            // Region code-or-name search. A whitespace-only string has length above zero, so it is
            // still applied here.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {
                sb.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", EscapeSqlLiteral(searchdqdmordqmc));
            }

            // As in Count, schoolTypeOption is ignored whenever an explicit xxlbdms list is
            // present.
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                if (schoolTypeOption == SchoolTypeOptions.PrimarySchool)
                {
                    sb.Append(" and (a.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.NoPrimarySchool)
                {
                    sb.Append(" and (a.xxlbdm not like '1%') ");
                }
            }
            //开始截取数据
            string sql = sb.ToString();
            //考虑此方法这里使用的是SQL判断条件，为了方便兼容，而不改变此方法，在此处添加判断，当每页条数为最大时return所有数据
            if (length > 0 && length != int.MaxValue)
            {
                // Paging wraps the query in a CTE and keeps a window of ROW_NUMBER values; index
                // is a zero-based offset. For example, index 20 and length 10 give num>=21 AND
                // num<31, which is rows 21 to 30. A length of zero or less, or int.MaxValue, skips
                // the wrapper and returns every matching row.
                sql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql, (index + 1), ((index + 1) + length));
            }

            // Each row is turned into a ModelSchoolInfo through its reader constructor, in the
            // order the rows arrive. The using block disposes the reader even if a constructor
            // throws.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    //组织成对象
                    oc.Add(new ModelSchoolInfo(dr));
                }
            }

            //返回oc
            return oc;
        }


        /// <summary>
        /// 查询学校数据表
        /// </summary>
        /// <param name="dqdms">行政区划代码数组</param>
        /// <param name="searchxxdmorxxmc">学校代码或者学校名称查询条件</param>
        /// <param name="searchxxdmfirstchar">学校代码首字母查询条件</param>
        /// <param name="lsgxdms">隶属关系代码数组</param>
        /// <param name="xxlbdms">学校类别代码数组</param>
        /// <param name="cxfldms">城乡分类代码数组</param>
        /// <param name="index">查询开始的索引号</param>
        /// <param name="length">查询的条数</param>
        /// <param name="sortColumn">排序的字段名称</param>
        /// <param name="order">排序方向</param>
        /// <param name="global">是否跨年度,默认为false,查询当前年度的数据库</param>
        /// <returns>返回DataTable</returns>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {

            // Sorting is resolved the same way as in SelectSchool, including the blank-direction
            // default.
            string strOrder = string.Empty;
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strOrder = string.Format("{0} {1}", sortColumn, order);
            }
            else
            {
                strOrder = string.Format(" a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }

            StringBuilder sb = new StringBuilder();

            // Columns are aliased with Chinese captions, so the returned DataTable's column names
            // are those captions rather than the database column names. The num column from
            // ROW_NUMBER stays first.
            string finalSql = "SELECT ROW_NUMBER() OVER(ORDER BY {1}) AS num, a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM {0}.dbo.schoolinfo a,{0}.dbo.regioninfo b, {0}.dbo.lsgxdminfo c,{0}.dbo.xxlbdminfo d,{0}.dbo.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm";
            // Non-global variant: schoolinfo and regioninfo are unqualified, and the lookup tables
            // come from the {0} database.
            string notFinalSql = "SELECT ROW_NUMBER() OVER(ORDER BY {1}) AS num, a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况  FROM schoolinfo a,regioninfo b, {0}.dbo.lsgxdminfo c,{0}.dbo.xxlbdminfo d,{0}.dbo.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm";

            if (global)
            {
                sb.AppendFormat(finalSql, SqlHelper.DBCodeName, strOrder);
            }
            else
            {
                sb.AppendFormat(notFinalSql, SqlHelper.DBCodeName, strOrder);
            }

            //拼装查询语句

            //地区代码
            if (dqdms != null && dqdms.Length > 0)
            {
                // Same region prefix rule as the other searches, with "00" meaning no region
                // filter.
                if (!dqdms.Contains("00"))
                {
                    List<string> listDqdm = new List<string>();
                    foreach (string dqdm in dqdms)
                    {
                        listDqdm.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                    }
                    sb.AppendFormat(" and ({0}) ", string.Join(" or ", listDqdm));
                }
            }

            //学校代码或VarChar/学校名称VarChar
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                // Unlike SelectSchool, this method has no fenxiao option, no region-name search
                // and no school-type option; the search text only matches xxdm or xxmc.
                sb.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
            }

            //学校代码首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                // Prefix filter on xxmcszm, applied only for non-blank input.
                sb.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar));
            }

            //隶属关系代码
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Numeric code filters are identical to those in SelectSchool.
                sb.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }

            //学校类别代码
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                sb.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }

            //城乡分类代码
            if (cxfldms != null && cxfldms.Length > 0)
            {
                sb.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }

            //排序
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order) && !(length > 0 && length != int.MaxValue))
            {
                // The column is prefixed with "a.", so sortColumn here must be a bare schoolinfo
                // column name, unlike SelectSchool, which takes the expression as given.
                sb.AppendFormat(" ORDER BY a.{0} {1}", sortColumn, order);
            }

            //开始截取数据
            string sql = sb.ToString();
            //考虑此方法这里使用的是SQL判断条件，为了方便兼容，而不改变此方法，在此处添加判断，当每页条数为最大时return所有数据
            if (length > 0 && length != int.MaxValue)
            {
                // Same one-based ROW_NUMBER window as SelectSchool. For example, index 0 and
                // length 50 keep num 1 to 50.
                sql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql, (index + 1), ((index + 1) + length));
            }

            // The whole result is loaded into a DataTable rather than streamed.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 查询某个学校的基本信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <returns>返回查询到的ModelSchoolInfo实例</returns>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo")
        {
            // The method returns null when no school has the given code.
            ModelSchoolInfo msi = null;

            string sql = string.Empty;
            // Table qualification rules: a datasetName gives "datasetName.dbo.table". Otherwise
            // global gives "DBCodeName.dbo.table", and anything else gives "dbo.table" in the
            // current database. datatableName is inserted unquoted.
            if (string.IsNullOrEmpty(datasetName))
            {
                sql = string.Format("SELECT * FROM {0}dbo.{1} WHERE XXDM=@xxdm", (global ? SqlHelper.DBCodeName + "." : ""), datatableName);
            }
            else
            {
                // When datasetName is given, the global flag is ignored entirely.
                sql = string.Format("SELECT * FROM {0}dbo.{1} WHERE XXDM=@xxdm", datasetName+".", datatableName);
            }

            // The code is sent as a parameter rather than spliced into the text. A null code
            // becomes an empty string, so only rows whose XXDM is empty could match.
            DbParameter[] parameters = { new SqlParameter("@xxdm", xxdm ?? string.Empty) };
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                // Only the first row is read; any further rows with the same code are ignored.
                if (dr.Read())
                {
                    msi = new ModelSchoolInfo(dr);
                }
            }
            return msi;
        }

        /// <summary>
        /// 按条件查询学校数据表
        /// </summary>
        /// <param name="filer">查询条件</param>
        /// <returns>返回查询到的数据表，没有数据时返回null</returns>
        public DataTable SelectSchoolByWhere(string filer)
        {
            // The filter is placed verbatim after WHERE, so the caller must pass a complete SQL
            // condition, for example "dqdm like '52%'". The query always reads the unqualified
            // schoolinfo table.
            string sql = string.Format("select * from schoolinfo where  {0}", filer);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // This method returns null for no rows, not an empty table, so callers must check for
            // null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 查询某个学校的所有信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <returns>返回查询到的ModelSchoolInfo实例</returns>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            ModelSchoolInfo msi = null;

            // {0} qualifies schoolinfo and regioninfo: empty, or DBCodeName plus a dot when
            // global. {1} always places the three lookup tables in the DBCodeName database. All
            // joins are inner, so a school missing any lookup match yields null, the same as an
            // unknown code.
            string sql = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {0}dbo.schoolinfo s JOIN {0}dbo.regioninfo r ON s.DQDM=r.DQDM JOIN {1}.dbo.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {1}.dbo.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {1}.dbo.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM=@xxdm", (global ? SqlHelper.DBCodeName + "." : ""),SqlHelper.DBCodeName);

            // Null is mapped to an empty string, as in Select, so the parameter always has a
            // value.
            DbParameter[] parameters = { new SqlParameter("@xxdm", xxdm ?? string.Empty) };
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                if (dr.Read())
                {
                    msi = new ModelSchoolInfo(dr);
                }
            }
            return msi;
        }

        /// <summary>
        /// Loads every school in the current database, with region, subordination, category and
        /// urban/rural names, optionally limited to one region prefix. dqdm must not be null,
        /// because its Length is read.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            List<ModelSchoolInfo> listMsi = new List<ModelSchoolInfo>();

            string sql = @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            // "00", or a code of one character or less, means no region filter. Any longer code
            // becomes a prefix match on r.DQDM; for example, "5201" keeps every region starting
            // with 5201.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                sql = string.Format("{0} WHERE r.DQDM LIKE '{1}%'   ", sql, EscapeSqlLiteral(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                // An empty list is returned when nothing matches, so callers never receive null
                // here.
                return listMsi;
            }
            // The conversion from DataTable to List is done entirely by
            // ModelSchoolInfo.DataTableToList.
            listMsi = ModelSchoolInfo.DataTableToList(dt);
            return listMsi;
        }

        /// <summary>
        /// Loads all schools with lookup names, filtered by region prefixes, subordination codes
        /// and category codes, without paging or explicit ordering.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms,short[] lsgxdms, short[] xxlbdms)
        {
            List<ModelSchoolInfo> listMsi = new List<ModelSchoolInfo>();

            StringBuilder sb = new StringBuilder();
            // This base query has no WHERE. Each " and ..." filter appended below therefore
            // extends the ON clause of the last inner JOIN (cxfldminfo), which for inner joins
            // filters rows exactly as a WHERE clause would.
            string strSql = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            sb.Append(strSql);
            //拼装查询语句

            //地区代码
            if (dqdms != null && dqdms.Length > 0)
            {
                // As elsewhere, the presence of "00" disables the region filter.
                if (!dqdms.Contains("00"))
                {
                    List<string> listDqdm = new List<string>();
                    foreach (string dqdm in dqdms)
                    {
                        listDqdm.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                    }
                    sb.AppendFormat(" and ({0}) ", string.Join(" or ", listDqdm));
                }
            }

            //隶属关系代码
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Filtering on ls.lsgxdm is equivalent to filtering on s.LSGXDM, because the join
                // makes them equal.
                sb.AppendFormat(" and ls.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }

            //学校类别代码
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                // Category codes are matched through the joined lookup row lb, which equals
                // s.XXLBDM.
                sb.AppendFormat(" and lb.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }

            string sql = sb.ToString();

            // Like the other list methods, this one returns an empty list rather than null when
            // there are no rows.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return listMsi;
            }
            listMsi = ModelSchoolInfo.DataTableToList(dt);
            return listMsi;
        }

        /// <summary>
        /// Returns the schools whose ZXXXXDM points at the given code, excluding the school whose
        /// own XXDM is that code.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {

            List<ModelSchoolInfo> listMsi = new List<ModelSchoolInfo>();

            // The same @xxdm parameter feeds both comparisons, so one SqlParameter is enough.
            string strSql = "SELECT * FROM schoolinfo WHERE ZXXXXDM=@xxdm AND  XXDM<>@xxdm";
            DbParameter[] parameters = { new SqlParameter("@xxdm", xxdm ?? string.Empty) };

            // The rows are read from the current database only; there is no global switch here.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                return listMsi;
            }
            listMsi = ModelSchoolInfo.DataTableToList(dt);
            return listMsi;
        }

        /// <summary>
        /// 数据库之间拷贝某个地区的数据
        /// </summary>
        public void CopyInto(string TargetDBName,string dqdm,string dwdm="")
        {
            // Exactly one of three INSERT…SELECT statements is chosen. The source is always the
            // DBCodeName database, and the target is TargetDBName.
            string finalSql = string.Empty;
            if (string.IsNullOrEmpty(dwdm))
            {
                // With no dwdm, a missing region code or one starting with "00" copies the entire
                // school table.
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    // Explicit column lists leave out SchoolID. Column names in the insert list
                    // and the select list must stay in the same order, because values are matched
                    // by position.
                    finalSql = string.Format(@"insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN],[XXHB],[SYLDX]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN],[XXHB],[SYLDX] from {1}.dbo.schoolinfo", TargetDBName, SqlHelper.DBCodeName);
                }
                else
                {
                    // Prefix copy. For example, dqdm "5201" copies every school whose region code
                    // starts with 5201.
                    finalSql = string.Format(@"insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN],[XXHB],[SYLDX]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN],[XXHB],[SYLDX] from {1}.dbo.schoolinfo where dqdm like '{2}%'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dqdm));
                }
            }
            else
            {
                // A dwdm takes precedence over dqdm. It copies the school with that code plus
                // every school whose ZXXXXDM equals it.
                finalSql = string.Format(@"insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN],[XXHB],[SYLDX]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN],[XXHB],[SYLDX] from {1}.dbo.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dwdm));
            }
            // Rows are appended to the target; nothing here removes existing target rows first, so
            // running twice inserts the rows twice unless the target rejects them.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(finalSql);
        }

        /// <summary>
        /// 数据库之间拷贝
        /// </summary>
        /// <param name="TargetDBName">目标数据库</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="datasetName">数据集名称</param>
        public void CopyInto(string TargetDBName, string dqdm, string datasetName, int index)
        {
            // Here datasetName is a table name, and the copy uses SELECT *, so the source and
            // target tables must have the same columns in the same order. dqdm must not be null.
            string finalSql = string.Empty;
            string strDqdmlike = string.Empty;
            // For codes longer than two characters, rows for "00" and for each two-character
            // ancestor code are copied as well. For example, "520102" adds dqdm='00', '52', '5201'
            // and '520102'. An odd length such as 5 stops at the last full pair, so Length/2 = 2
            // gives '52' and '5201'.
            if (dqdm.Length > 2)
            {
                strDqdmlike += " OR dqdm='00' ";
                for (int i = 0; i < dqdm.Length/2;i++)
                {
                    strDqdmlike += string.Format(" OR dqdm='{0}'",EscapeSqlLiteral(dqdm.Substring(0, (i+1)*2)));
                }
            }
            // The base condition copies the region prefix and always includes rows with dqdm
            // '999999999', regardless of the region asked for.
            finalSql = string.Format("insert into {0}.dbo.{3} select * from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dqdm), datasetName);

            // Every appended part is an OR, so adding the ancestor codes after the base condition
            // keeps the logic flat, without any need for parentheses.
            finalSql += strDqdmlike;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(finalSql);
        }

        /// <summary>
        /// 查询与学校行政区划相同的学校信息
        /// </summary>
        /// <param name="dqdm">行政区划</param>
        /// <returns>返回查询到的ObservableCollection<ModelSchoolInfo>集合</returns>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            // Unlike the prefix searches, this one matches DQDM exactly. The rows are ordered by
            // XXDM, then ZXXXXDM, then ZXXLB.
            ObservableCollection<ModelSchoolInfo> oc = new ObservableCollection<ModelSchoolInfo>();

            string sql = "SELECT * FROM schoolinfo WHERE DQDM=@dqdm ORDER BY XXDM,ZXXXXDM,ZXXLB";
            // A null region code becomes an empty string, so the query still runs with a value.
            DbParameter[] parameters = { new SqlParameter("@dqdm", dqdm ?? string.Empty) };
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                while (dr.Read())
                {
                    //组织成对象
                    oc.Add(new ModelSchoolInfo(dr));
                }
            }
            return oc;
        }

        public ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            // xxdms must not be null. An empty array returns an empty collection without querying.
            ObservableCollection<ModelSchoolInfo> oc = new ObservableCollection<ModelSchoolInfo>();
            StringBuilder sb = new StringBuilder();
            // Returning before any SQL is built avoids producing a bare "where " with no
            // condition.
            if (xxdms.Length == 0)
            {
                return oc;
            }
            sb.Append("select * from schoolinfo where ");
            for (int i = 0; i < xxdms.Length; i++)
            {
                // This builds a single parenthesised OR chain. For example, {"a","b"} gives " (
                // xxdm='a'  or xxdm='b' )", with the closing parenthesis appended after the loop.
                if (i == 0)
                {
                    sb.AppendFormat(" ( xxdm='{0}' ", EscapeSqlLiteral(xxdms[i]));
                }
                else
                {
                    sb.AppendFormat(" or xxdm='{0}' ", EscapeSqlLiteral(xxdms[i]));
                }   
            }
            sb.Append(")");
            // The rows come back in whatever order the server returns them, not in the order of
            // xxdms, and codes with no school are silently absent.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (dr.Read())
                {
                    //组织成对象
                    oc.Add(new ModelSchoolInfo(dr));
                }
            }
            return oc;
        }


        /// <summary>
        /// 查询学校类型层级表数据
        /// </summary>
        /// <param name="dqdm">学校行政区划代码</param>
        /// <param name="levelnum">学校层级范围1-4</param>
        /// <returns>返回datatable 格式输出</returns>
        public DataTable SelectXXBS(string dqdm, int levelnum)
        {
            // An empty or null region code returns null without querying.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            //学校层级 -1代表省级中心校,1代表州级，2代表县级，3代表农村派出机构
            string rank = string.Empty;
            // levelnum picks which dqdm values, besides levelnum=-1 rows, the classification
            // lookup includes.
            switch (levelnum)
            {
                // Only rows marked levelnum=-1 are returned; dqdm is not used in this case.
                case -1:
                    {
                        rank = " levelnum=-1 ";
                        break;
                    }
                // Level 0 matches the exact region code plus the levelnum=-1 rows.
                case 0:
                    {
                        //国家级
                        rank = string.Format(" dqdm='{0}' or levelnum=-1 ",EscapeSqlLiteral(dqdm));
                        break;
                    }
                // Level 1 adds the two-character prefix as its own code. For example, "520102000"
                // also matches dqdm '52'. dqdm must be at least two characters long.
                case 1:
                    {
                        //省级
                        rank = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlLiteral(dqdm), EscapeSqlLiteral(dqdm.Substring(0, 2)));
                        break;
                    }
                // Levels 2 and 3 share one branch. A code ending in seven zeros, for example
                // "520000000", is treated like level 1 and matches itself and "52".
                case 2:
                case 3:
                    {
                        //州级、县级
                        if (dqdm.Trim().EndsWith("0000000"))
                        {
                            //省级
                            rank = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlLiteral(dqdm), EscapeSqlLiteral(dqdm.Substring(0, 2)));
                        }
                        else
                        {
                            // Otherwise the code, its four-character prefix and its two-character
                            // prefix are matched. For example, "520102000" gives '520102000',
                            // '5201' and '52'. dqdm must be at least four characters long here.
                            rank = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSqlLiteral(dqdm), EscapeSqlLiteral(dqdm.Substring(0, 4)), EscapeSqlLiteral(dqdm.Substring(0, 2)));
                        }
                        break;
                    }
             }
            //拼接SQL
            string sql = string.Format("select levelnum,CLASSIFICATION from schoolclassificationinfo where {0} ", rank);
            // This uses the GetDataTable overload that takes only the SQL text.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Returns the XElement that SchoolHelper.GetElement produces for the
        /// schoolclassificationinfo table.
        /// </summary>
        public XElement SelectAllSchoolclassificationinfo()
        {
            string tableName = "schoolclassificationinfo";
            return SchoolHelper.GetElement(tableName);
        }

        #region 维护相关方法

        /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="model">学校实体</param>
        /// <param name="datatableName">数据表名称</param>
        /// <returns>True Or False</returns>
        public bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // A dot is appended only to a non-empty datasetName, so an empty one yields
            // "dbo.table" in the current database.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}dbo.{1}(", datasetName, datatableName);
            // SchoolID and the JSZ, PHX, MZXX, EDUC, PROV, CITY and COUN columns are not written
            // by this insert.
            strSql.Append("JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM,XXHB,SYLDX");
            strSql.Append(") values (");
            strSql.Append("@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM,@XXHB,@SYLDX");
            strSql.Append(") ");

            // The array order must match the column list above, because the values are assigned by
            // index below. Inserting or removing a parameter shifts every later index.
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
                    new SqlParameter("@CXFLDM", SqlDbType.SmallInt,3),
                    new SqlParameter("@XXHB", SqlDbType.VarChar,100),
                    new SqlParameter("@SYLDX", SqlDbType.SmallInt,1)};

            // Each index from 0 to 21 corresponds to the same position in the column list, for
            // example 10 to XXDM and 15 to DQDM.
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
            // UpdateTime is passed as a "yyyy-MM-dd" string to a DateTime parameter, so only the
            // date part reaches the database.
            parameters[11].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            parameters[12].Value = model.Tel;
            parameters[13].Value = model.XXMC;
            parameters[14].Value = model.XXMCSZM;
            parameters[15].Value = model.DQDM;
            parameters[16].Value = model.DQDMAll;
            parameters[17].Value = model.LSGXDM;
            parameters[18].Value = model.XXLBDM;
            parameters[19].Value = model.CXFLDM;
            parameters[20].Value = model.XXHB;
            parameters[21].Value = model.SYLDX;
            // The insert runs on the caller's transaction; committing or rolling back is left to
            // the caller.
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
            // The method returns true when at least one row was inserted.
            return (rows > 0);
        }

        #endregion

        /// <summary>
        /// 获取所有符合条件的学校信息
        /// </summary>
        /// <param name="dqdms">行政区划代码集合</param>
        /// <param name="lsgxmcs">隶属关系名称集合</param>
        /// <param name="xxlbmcs">学校类别名称集合</param>
        /// <param name="cxflmcs">城乡分类名称集合</param>
        /// <returns>返回List<ModelSchoolInfo></returns>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, string[] lsgxmcs, string[] xxlbmcs, string[] cxflmcs, string xxmcKey, string lastYearDataBase)
        {
            // As with the other list methods, an empty list is returned rather than null when
            // nothing matches.
            List<ModelSchoolInfo> listMsi = new List<ModelSchoolInfo>();

            StringBuilder sb = new StringBuilder();
            string strSql = string.Empty;
            // Without lastYearDataBase, only the current database is read.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                strSql = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM"; 
            }else
            {
                // With lastYearDataBase, an inner join to that database's schoolinfo on xxdm keeps
                // only schools whose code also exists there. The s1 join becomes the last JOIN, so
                // the appended " and ..." filters extend its ON clause.
                strSql = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM join {0}.dbo.schoolinfo s1 on s.xxdm=s1.xxdm ",lastYearDataBase);
            }
            sb.Append(strSql);

            #region 拼接SQL语句
            //地区代码
            if (dqdms != null && dqdms.Length > 0)
            {
                // As elsewhere, any "00" entry disables the region filter.
                if (!dqdms.Contains("00"))
                {
                    List<string> listDqdms = new List<string>();
                    foreach (string dqdm in dqdms)
                    {
                        listDqdms.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                    }
                    sb.AppendFormat(" and ({0}) ", string.Join(" or ", listDqdms));
                }
            }

            //隶属关系代码
            if (lsgxmcs != null && lsgxmcs.Length > 0)
            {
                // This overload filters by lookup names, not by codes. Each name is an exact
                // match, and the names are ORed, for example " ( (ls.lsgxmc ='A')  or  (ls.lsgxmc
                // ='B') ) ".
                List<string> listLsgxdm = new List<string>();
                foreach (string lsgxmc in lsgxmcs)
                {
                    listLsgxdm.Add(string.Format(" (ls.lsgxmc ='{0}') ", EscapeSqlLiteral(lsgxmc)));
                }
                sb.AppendFormat(" and ({0}) ", string.Join(" or ", listLsgxdm));
            }

            //学校类别
            if (xxlbmcs != null && xxlbmcs.Length > 0)
            {
                // Category names are matched exactly against the joined lb.xxlbmc column.
                List<string> listXxlbdm = new List<string>();
                foreach (string xxlbmc in xxlbmcs)
                {
                    listXxlbdm.Add(string.Format(" (lb.xxlbmc = '{0}') ", EscapeSqlLiteral(xxlbmc)));
                }
                sb.AppendFormat(" and ({0}) ", string.Join(" or ", listXxlbdm));
            }

            //城乡分类代码
            if (cxflmcs != null && cxflmcs.Length > 0)
            {
                // Urban/rural class names are matched exactly against the joined cx.cxflmc column.
                List<string> listCxldms = new List<string>();
                foreach (string cxflmc in cxflmcs)
                {
                    listCxldms.Add(string.Format(" (cx.cxflmc= '{0}') ", EscapeSqlLiteral(cxflmc)));
                }
                sb.AppendFormat(" and ({0}) ", string.Join(" or ", listCxldms));
            }

            //学校名称
            if (!string.IsNullOrEmpty(xxmcKey))
            {
                // Substring match on the school name only, applied when xxmcKey is non-empty.
                sb.AppendFormat(" and (s.xxmc like '%{0}%')", EscapeSqlLiteral(xxmcKey));
            }

            //排序
            sb.Append(" order by s.dqdm,s.xxlbdm,s.lsgxdm,s.cxfldm ");
            #endregion

            // The ORDER BY was appended last, after all filters, so the statement stays valid.
            string strFinalSql = sb.ToString();

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strFinalSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return listMsi;
            }
            listMsi = ModelSchoolInfo.DataTableToList(dt);
            return listMsi;
        }

        /// <summary>
        /// 查询上个年度的学校代码中是否包含本年度的学校
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <param name="dataBaseName">上年度的数据库名称</param>
        /// <returns>返回bool类型</returns>
        public bool ExistInSchoolInfo(string xxdm, string dataBaseName)
        {
            // A missing code, a missing database name, or a name containing 无上年账套 all return false
            // without querying.
            if (string.IsNullOrEmpty(xxdm) || string.IsNullOrEmpty(dataBaseName) || dataBaseName.Contains("无上年账套"))
            {
                return false;
            }

            // The database name is placed unquoted in the FROM clause, while the school code goes
            // inside an escaped literal.
            string sSql = string.Format("select count(*) from {0}.dbo.schoolinfo where xxdm='{1}'",dataBaseName,EscapeSqlLiteral(xxdm));
            // The method returns true when at least one row with the code exists in that database.
            if (Convert.ToInt16(SqlHelper.DataBaseHelper.ExecuteScalar(sSql)) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取指定学校列表的所属地区代码集合
        /// </summary>
        /// <param name="xxdms">字符串拼接而成的学校代码集合</param>
        /// <returns>返回地区代码集合</returns>
        public string GetDqdms(string xxdms)
        {
            // An empty or null list gives an empty result string without querying.
            if (string.IsNullOrEmpty(xxdms))
            {
                return string.Empty;
            }
            // xxdms is inserted verbatim into IN(...), so the caller must supply a ready SQL list,
            // for example "'5201001','5201002'".
            string strSql = string.Format("SELECT DISTINCT DQDM FROM schoolinfo WHERE XXDM in({0});",xxdms);
            List<string> dqdms = new List<string>();
            using (DbDataReader sdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (sdr.Read())
                {
                    // The column is read as a string, and the distinct values are joined with
                    // commas, for example "520102000,520103000". The order is whatever the server
                    // returns.
                    dqdms.Add(sdr.GetString(0));
                }
                // No matching rows give an empty string, because joining an empty list yields "".
                return string.Join(",", dqdms);
            }
        }

        /// <summary>
        /// 获取指定学校列表的所属隶属关系代码集合
        /// </summary>
        /// <param name="xxdms">字符串拼接而成的学校代码集合</param>
        /// <returns>返回隶属关系代码集合</returns>
        public string GetLsgxdms(string xxdms)
        {
            if (string.IsNullOrEmpty(xxdms))
            {
                return string.Empty;
            }
            // Same verbatim IN-list precondition as GetDqdms.
            string strSql = string.Format("SELECT DISTINCT LSGXDM FROM schoolinfo WHERE XXDM in({0});", xxdms);
            List<string> lsgxdms = new List<string>();
            using (DbDataReader sdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (sdr.Read())
                {
                    // LSGXDM is read with GetInt16, so it must be a smallint column; each value is
                    // converted to its decimal text before joining.
                    lsgxdms.Add(sdr.GetInt16(0).ToString());
                }
                return string.Join(",", lsgxdms);
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles every single quote so that the value stays inside a '...' literal; for
            // example, O'Neil becomes O''Neil. Null returns null, which string.Format renders as
            // nothing. LIKE wildcards % and _ are left unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
