/*
 * Reads, filters, pages, copies and inserts rows of the schoolinfo table on SQL Server by building
 * SQL text and handing it to SqlHelper.DataBaseHelper to run. Query methods turn each non-empty
 * filter array or search string into a condition, combine the conditions with AND, and either read
 * the rows into ModelSchoolInfo objects or return a DataTable. A global flag or a database name
 * decides whether schoolinfo and regioninfo are read from the database named by
 * SqlHelper.DBCodeName or from the connection's own database. String values pass through
 * EscapeSqlLiteral before being placed in quotes, while Insert uses SqlParameter objects instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions;

namespace Beldevo.Year_2017_Rep.DataAccess.School
{
    public class SqlServerDALSchool : IDALSchool
    {
        /// <summary>
        /// 学校选择用
        /// </summary>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.AllThatAvaliableManage)
        {
            // The FROM clause is chosen first and the WHERE part is added at the end only if at
            // least one condition was collected, so with no filters every school that joins to a
            // regioninfo row is counted.
            string countSql = string.Empty;
            if (global)
            {
                // With global set, both schoolinfo and regioninfo are read from the DBCodeName
                // database; otherwise both come from the current database.
                countSql = string.Format("select count(1) from {0}.dbo.schoolinfo s join {0}.dbo.regioninfo r on s.dqdm=r.dqdm ", SqlHelper.DBCodeName);//单位类型共享库
            }
            else
            {
                countSql = "select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm  ";
            }
            // Collects one SQL condition per active filter; they are joined with AND after all
            // filters are checked.
            List<string> list = new List<string>();
            // A region list containing "00" disables the region filter. Otherwise each code
            // becomes a prefix match and the matches are ORed, e.g. {"11","12"} gives ( (s.dqdm
            // like '11%') or (s.dqdm like '12%') ).
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqdmList = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    dqdmList.Add(string.Format(" (s.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                list.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmList)));
            }
            // Whitespace-only text adds no condition; other text is matched anywhere inside either
            // xxdm or xxmc.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                list.Add(string.Format(" ( s.xxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc)));
            }
            // Prefix match on xxmcszm, e.g. "b" keeps values that start with b.
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                list.Add(string.Format(" s.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar)));
            }
            // Unlike the two text filters above, this one is not trimmed before the check, so a
            // whitespace-only value still adds a condition. It matches dqdm by prefix or dqmc
            // anywhere in the name.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                list.Add(string.Format(" ( s.dqdm like '{0}%' or r.dqmc like '%{0}%' ) ", EscapeSqlLiteral(searchedDQDMorDQMC)));
            }
            // Numeric codes are written straight into an IN list without quotes, e.g. {1,3} gives
            // s.lsgxdm in (1,3).
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                list.Add(string.Format(" s.lsgxdm in ({0})", string.Join(",", lsgxdms)));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                list.Add(string.Format(" s.xxlbdm in ({0})", string.Join(",", xxlbdms)));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                list.Add(string.Format(" s.cxfldm in ({0})", string.Join(",", cxfldms)));
            }
            // The school type option only applies when no xxlbdm list was given, so an explicit
            // list overrides it. Institute keeps xxlbdm values whose text starts with 1,
            // NotInstitute keeps the others, and any other option adds no condition.
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                if (schoolTypeOption == SchoolTypeOptions.Institute)
                {
                    list.Add(" (s.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.NotInstitute)
                {
                    list.Add(" (s.xxlbdm not like '1%') ");
                }
            }
            if (list.Count > 0)
            {
                countSql = string.Format("{0} where {1}", countSql, string.Join(" and ", list));
            }
            // Returns the single count(1) value as an int.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(countSql);
        }

        /// <summary>
        /// Builds a ROW_NUMBER query that joins schoolinfo to regioninfo and the three lookup
        /// tables, applies the same filters as Count, optionally cuts out one page, and reads every
        /// returned row into a ModelSchoolInfo.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.AllThatAvaliableManage)
        {
            ObservableCollection<ModelSchoolInfo> schoolList =
                new ObservableCollection<ModelSchoolInfo>();

            #region 拼带order的扩展SQL语句

            // The order text feeds the OVER clause of ROW_NUMBER, which decides the row numbers
            // and therefore which rows fall into a page. A caller column and direction are used
            // only together; if either is missing, the direction in order is applied to each of
            // eight default columns, e.g. order "desc" gives a.dqdm desc,b.dqmc desc,... and an
            // empty order leaves them ascending.
            string strOrder = string.Empty;
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strOrder = string.Format("{0} {1}", sortColumn, order);
            }
            else
            {
                strOrder = string.Format(" a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }

            #endregion 拼带order的扩展SQL语句

            #region 拼SQL语句

            StringBuilder strSql = new StringBuilder();

            // Global template: schoolinfo, regioninfo and the lookup tables are all prefixed with
            // the DBCodeName database. {0} receives that name and {1} the order text.
            string strWith = @"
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

            // Local template: schoolinfo and regioninfo come from the current database while the
            // three lookup tables still come from the DBCodeName database.
            string strWithUnLocalDB
                = @"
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

            // Both templates end inside a WHERE clause, so every filter below is appended with a
            // leading AND.
            if (global)
            {
                strSql.AppendFormat(strWith, SqlHelper.DBCodeName, strOrder);
            }
            else
            {
                strSql.AppendFormat(strWithUnLocalDB, SqlHelper.DBCodeName, strOrder);
            }
            //根据当前登录者管理的区划进行过滤学校。
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqdmList = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    dqdmList.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                // Same region rule as in Count: "00" in the list means no region condition;
                // otherwise the prefix matches are ORed inside one AND group.
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmList));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                strSql.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                strSql.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                strSql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                strSql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                strSql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }
            // Same filter as searchedDQDMorDQMC in Count: prefix match on dqdm or text anywhere in
            // dqmc.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {
                strSql.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", EscapeSqlLiteral(searchdqdmordqmc));
            }
            // As in Count, the school type option is ignored when xxlbdm codes are given.
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                if (schoolTypeOption == SchoolTypeOptions.Institute)
                {
                    strSql.Append(" and (a.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.NotInstitute)
                {
                    strSql.Append(" and (a.xxlbdm not like '1%') ");
                }
            }
            #endregion 拼SQL语句

            string strSql1 = strSql.ToString();

            // No paging when length is zero or less or equals int.MaxValue, so all matching rows
            // come back. Otherwise the query is wrapped in a CTE and rows numbered index+1 up to
            // index+length are kept; e.g. index 20 and length 10 keep num 21 to 30, so index is a
            // zero-based row offset.
            if (length > 0 && length != int.MaxValue)
            {
                strSql1 = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", strSql1, index + 1, (index + 1 + length));
            }

            // The reader is disposed when the using block ends, after all rows have been copied
            // into the collection.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,
                                                                                strSql1))
            {
                while (reader.Read())
                {
                    // Each row becomes a ModelSchoolInfo built from the reader's current row, in
                    // the order the server returns them.
                    schoolList.Add(new ModelSchoolInfo(reader));
                }
            }
            return schoolList;
        }

        /// <summary>
        /// 学校选择（输出到excel）使用该方法获取数据
        /// </summary>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            #region 拼带order的扩展SQL语句

            // Same order rule as in SelectSchool. This export query returns Chinese column aliases
            // and has neither the school type option nor the dqdm/dqmc text filter.
            string strOrder = string.Empty;
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strOrder = string.Format("{0} {1}", sortColumn, order);
            }
            else
            {
                strOrder = string.Format(" a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", order);
            }

            #endregion 拼带order的扩展SQL语句

            #region 拼SQL语句

            StringBuilder strSql = new StringBuilder();
            //共享库
            if (global)
            {
                // Global branch reads every table from the DBCodeName database; the filters below
                // start with AND because the statement already ends in a WHERE clause.
                strSql.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1}) AS num, a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM {0}.dbo.schoolinfo a,{0}.dbo.regioninfo b, {0}.dbo.lsgxdminfo c,{0}.dbo.xxlbdminfo d,{0}.dbo.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName, strOrder);
            }
            else
            {
                // Non-global branch reads schoolinfo and regioninfo without a prefix, from the
                // current database, and the lookup tables from DBCodeName.
                strSql.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1}) AS num, a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况  FROM schoolinfo a,regioninfo b, {0}.dbo.lsgxdminfo c,{0}.dbo.xxlbdminfo d,{0}.dbo.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName, strOrder);
            }
            //根据当前登录者管理的区划进行过滤学校。
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqdmList = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    dqdmList.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmList));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                strSql.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                strSql.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                strSql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                strSql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                strSql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }
            // paged uses the same test as SelectSchool: length above zero and not int.MaxValue.
            bool paged = length > 0 && length != int.MaxValue;
            // An outer ORDER BY is added only for an unpaged query, since SQL Server does not
            // accept ORDER BY inside the CTE that paging wraps around the statement. The column
            // gets the a. prefix, so sortColumn has to name a schoolinfo column.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order) && !paged)
            {
                strSql.AppendFormat(" ORDER BY a.{0} {1}", sortColumn, order);
            }
            #endregion 拼SQL语句


            string strSql1 = strSql.ToString();

            if (paged)
            {
                // Keeps rows numbered index+1 through index+length, e.g. index 0 and length 50
                // keep num 1 to 50.
                strSql1 = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", strSql1, index + 1, (index + 1 + length));
            }

            // The DataTable from GetDataTable is returned as it is.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text,
                                                                            strSql1);
        }

        /// <summary>
        /// 查询,根据xxdm
        /// </summary>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo")
        {
            // Stays null when no row matches; if several rows share the xxdm, only the first one
            // read is used.
            ModelSchoolInfo model = null;

            string strSq = string.Empty;
            // A non-empty datasetName takes precedence over global. The {1} slot is either empty
            // or a database name with a trailing dot, so the table resolves to dbo.table or
            // name.dbo.table; e.g. datasetName "X" gives SELECT * FROM X.dbo.schoolinfo.
            if (string.IsNullOrEmpty(datasetName))
            {
                strSq = string.Format(
                    "SELECT * FROM {1}dbo.{2} WHERE XXDM='{0}'", EscapeSqlLiteral(xxdm), global ? SqlHelper.DBCodeName + "." : "", datatableName);
            }
            else
            {
                strSq = string.Format(
                    "SELECT * FROM {1}dbo.{2} WHERE XXDM='{0}'", EscapeSqlLiteral(xxdm), datasetName + ".", datatableName);
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSq))
            {
                if (reader.Read())
                {
                    model = new ModelSchoolInfo(reader);
                }
            }

            return model;
        }

        /// <summary>
        /// 根据查询语句查询学校
        /// </summary>
        public DataTable SelectSchoolByWhere(string filer)
        {
            // The caller supplies the whole condition text, which is placed after WHERE exactly as
            // given; an empty filer leaves nothing after WHERE.
            string strSql = string.Format("select * from schoolinfo where  {0}",filer);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            // Returns null rather than an empty table when nothing matches, so callers have to
            // check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// 明细录入查询,根据xxdm
        /// </summary>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            ModelSchoolInfo model = null;

            // Same xxdm lookup as Select, but joined with regioninfo and the three lookup tables
            // so dqmc, lsgxmc, xxlbmc and cxflmc come back with the row. In this query the lookup
            // tables are read from DBCodeName regardless of global; schoolinfo and regioninfo get
            // that prefix only when global is set.
            string strSql = string.Format(
                @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {1}dbo.schoolinfo s JOIN {1}dbo.regioninfo r ON s.DQDM=r.DQDM JOIN {2}.dbo.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {2}.dbo.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {2}.dbo.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM='{0}'",
                EscapeSqlLiteral(xxdm),
                global ? SqlHelper.DBCodeName + "." : "",
                SqlHelper.DBCodeName);

            // Returns null when no school has this xxdm.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                if (reader.Read())
                {
                    model = new ModelSchoolInfo(reader);
                }
            }

            return model;
        }


        /// <summary>
        /// 批量派发数据到下级数据库时使用
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            List<ModelSchoolInfo> model = new List<ModelSchoolInfo>();

            // All five tables are read from the current database, without a database prefix.
            string strSql =
                "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            // dqdm must not be null, because its Length is read. "00" or a one-character code adds
            // no filter and returns every school; any other code keeps schools whose region dqdm
            // starts with it.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                strSql = string.Format(@"{0} WHERE r.DQDM LIKE '{1}%'   ", strSql, EscapeSqlLiteral(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            // An empty list, not null, is returned when nothing matches.
            if (dt == null || dt.Rows.Count == 0)
            {
                return model;
            }
            else
            {
                // DataTableToList turns the filled table into model objects.
                model = ModelSchoolInfo.DataTableToList(dt);
            }

            return model;
        }

        /// <summary>
        /// 查询其下级学校
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms)
        {
            List<ModelSchoolInfo> model = new List<ModelSchoolInfo>();

            StringBuilder strSql = new StringBuilder();

            // This query has no WHERE clause. The conditions appended below start with AND and
            // therefore extend the ON condition of the last JOIN, which for these inner joins
            // filters the rows the same way a WHERE would.
            string strSql1 =
                "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";

            strSql.Append(strSql1);
            // Same region rule as in the other queries: "00" in the list means no region
            // condition.
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqdmList = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    dqdmList.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmList));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // Codes are compared with the lookup tables' columns, which equal the schoolinfo
                // values through the join conditions.
                strSql.AppendFormat(" and ls.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                strSql.AppendFormat(" and lb.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }


            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
            // An empty list is returned when nothing matches.
            if (dt == null || dt.Rows.Count == 0)
            {
                return model;
            }
            else
            {
                model = ModelSchoolInfo.DataTableToList(dt);
            }

            return model;
        }

        /// <summary>
        /// 查询被合并的学校
        /// </summary>
        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {
            List<ModelSchoolInfo> model = new List<ModelSchoolInfo>();

            // Finds schools whose ZXXXXDM points at the given xxdm and leaves out the school with
            // that xxdm itself.
            string strSql = string.Format(@"SELECT * FROM schoolinfo WHERE ZXXXXDM='{0}' AND  XXDM<>'{0}'", EscapeSqlLiteral(xxdm));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            // An empty list, not null, is returned when no such school exists.
            if (dt == null || dt.Rows.Count == 0)
            {
                return model;
            }
            else
            {
                model = ModelSchoolInfo.DataTableToList(dt);
            }

            return model;
        }

        /// <summary>
        /// 向下级表中复制学校表数据
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            // Copies schoolinfo rows from the DBCodeName database into TargetDBName.dbo.schoolinfo
            // with an explicit column list in which SchoolID does not appear. This method deletes
            // nothing in the target before inserting.
            string strSql = string.Empty;

            // A non-empty dwdm takes precedence over dqdm and copies that school plus every school
            // whose ZXXXXDM equals it.
            if (string.IsNullOrEmpty(dwdm))
            {
                // Without dwdm, an empty dqdm or one starting with "00" copies all rows; any other
                // dqdm copies rows whose dqdm starts with it, e.g. "1101" copies codes such as
                // "110101".
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    strSql = string.Format(@"insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.schoolinfo", TargetDBName, SqlHelper.DBCodeName);
                }
                else
                {
                    strSql = string.Format(@"insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.schoolinfo where dqdm like '{2}%'",
                        TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dqdm));
                }
            }
            else
            {
                strSql = string.Format(@"insert into {0}.dbo.schoolinfo ([XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN]) select [XXDM],[XXMC],[XXMCSZM],[DQDM],[DQDMAll],[LSGXDM],[XXLBDM],[CXFLDM],[JGS],[JGSSYTJ],[SFZDY],[XXLBDMSFKXG],[GXSXDM],[SYQK],[ZXXXXDM],[ZXXLB],[Ver],[Updater],[UpdateTime],[Tel],[JSZ],[PHX],[MZXX],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'",
                        TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dwdm));
            }

            // The statement runs without a transaction argument and the affected row count is not
            // used.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 向下级表中复制学校其他附属数据
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string datasetName, int index)
        {
            string strSql = string.Empty;
            string strSql1 = string.Empty;

            // The existence check looks up datasetName in the current database's SysObjects and
            // requires it to be a table; if it is missing, nothing is copied.
            string countsql1 = string.Format(@"SELECT * FROM dbo.SysObjects WHERE ID = object_id(N'{0}') AND OBJECTPROPERTY(ID, 'IsTable') = 1", EscapeSqlLiteral(datasetName));
            var check = SqlHelper.DataBaseHelper.GetDataTable(countsql1);
            if (check.Rows.Count > 0)
            {
                // dqdm must not be null. For codes longer than two characters, rows for "00" and
                // for every two-character prefix of the code are copied as well. E.g. "110108"
                // runs the loop 3 times and adds OR dqdm='00' OR dqdm='11' OR dqdm='1101' OR
                // dqdm='110108'; with an odd length the loop runs Length / 2 times, so the full
                // code is not among the exact matches.
                if (dqdm.Length > 2)
                {
                    strSql1 += " OR dqdm='00' ";
                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        strSql1 += string.Format(" OR dqdm='{0}'", EscapeSqlLiteral(dqdm.Substring(0, (i + 1) * 2)));
                    }
                }
                // The base condition copies rows under the dqdm prefix plus rows with one fixed
                // dqdm value, and the exact-match terms built above are appended after it. Because
                // the INSERT uses SELECT * without a column list, the source and target tables
                // need the same columns in the same order.
                strSql = string.Format(@"insert into {0}.dbo.{3} select * from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dqdm), datasetName);
                strSql += strSql1;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }
        }

        /// <summary>
        /// 根据登陆者区划查询直属此区划下的学校
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            // dqdm is matched exactly, so schools in sub-regions are not included. Rows are
            // ordered by XXDM, then ZXXXXDM, then ZXXLB.
            ObservableCollection<ModelSchoolInfo> model = new ObservableCollection<ModelSchoolInfo>();

            string strSql = string.Format("SELECT * FROM schoolinfo WHERE DQDM='{0}' ORDER BY XXDM,ZXXXXDM,ZXXLB", EscapeSqlLiteral(dqdm));

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (reader.Read())
                {
                    model.Add(new ModelSchoolInfo(reader));
                }
            }

            return model;
        }


        /// <summary>
        /// 根据学校编码查询学校
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            ObservableCollection<ModelSchoolInfo> schoolList =
                new ObservableCollection<ModelSchoolInfo>();

            StringBuilder strSql = new StringBuilder();

            // xxdms must not be null. An empty array returns at once, because the statement would
            // otherwise end in a bare WHERE.
            if (xxdms.Length == 0)
            {
                return schoolList;
            }
            strSql.Append("select * from schoolinfo where ");

            // The first code opens a parenthesis and later codes are ORed onto it, e.g. {"A","B"}
            // gives ( xxdm='A' or xxdm='B' ), which is closed after the loop.
            for (int i = 0; i < xxdms.Length; i++)
            {
                if (i == 0)
                {
                    strSql.AppendFormat(" ( xxdm='{0}' ", EscapeSqlLiteral(xxdms[i]));
                }
                else
                {
                    strSql.AppendFormat(" or xxdm='{0}' ", EscapeSqlLiteral(xxdms[i]));
                }
            }

            strSql.Append(")");

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,
                                                                                strSql.ToString()))
            {
                while (reader.Read())
                {
                    schoolList.Add(new ModelSchoolInfo(reader));
                }
            }

            return schoolList;
        }

        /// <summary>
        /// 查询学校办商
        /// </summary>
        public DataTable SelectXXBS(string dqdm, int levelnum)
        {
            // An empty or null dqdm returns null without a query. levelnum decides how many
            // prefixes of dqdm are matched, and every listed case also keeps rows whose levelnum
            // is -1.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }

            string strWhere = string.Empty;
            switch (levelnum)
            {
                case -1:
                    strWhere = " levelnum=-1 ";
                    break;

                // Level 0 matches dqdm exactly.
                case 0:
                    strWhere = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeSqlLiteral(dqdm));
                    break;

                // Level 1 also matches the first two characters, so dqdm needs at least two; e.g.
                // "110100000" matches '110100000' and '11'.
                case 1:
                    strWhere = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlLiteral(dqdm), EscapeSqlLiteral(dqdm.Substring(0, 2)));
                    break;

                // Levels 2 and 3 share a branch. A code ending in seven zeros gets the same match
                // as level 1. Otherwise the four- and two-character prefixes are both added, e.g.
                // "110108000" matches '110108000', '1101' and '11'. In that case dqdm needs at
                // least four characters, or Substring throws.
                case 2:
                case 3:
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        strWhere = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ",
                                                 EscapeSqlLiteral(dqdm), EscapeSqlLiteral(dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        strWhere = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSqlLiteral(dqdm), EscapeSqlLiteral(dqdm.Substring(0, 4)), EscapeSqlLiteral(dqdm.Substring(0, 2)));
                    }
                    break;
            }

            // Only levelnum and CLASSIFICATION are returned.
            string strSql = string.Format("select levelnum,CLASSIFICATION from schoolclassificationinfo where {0} ",
                                          strWhere);

            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 查询所有基础数据
        /// </summary>
        public XElement SelectAllSchoolclassificationinfo()
        {
            // The table name is passed to SchoolHelper.GetElement and its XElement is returned as
            // it is.
            string tablename = "schoolclassificationinfo";
            return SchoolHelper.GetElement(tablename);
        }


        /// <summary>
        /// 插入
        /// </summary>
        public bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty datasetName gets a trailing dot so it can prefix dbo.table; an empty one
            // leaves the table in the current database.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }

            StringBuilder strSql = new StringBuilder();

            // The column list and the placeholder list pair up by position. The parm array is
            // filled by index below, so its order must match those assignments.
            strSql.AppendFormat("insert into {0}dbo.{1}(", datasetName, datatableName);

            strSql.Append(
                "JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");
            strSql.Append(") values (");

            strSql.Append(
                "@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM");
            strSql.Append(") ");

            SqlParameter[] parm = new SqlParameter[]{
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


            parm[0].Value = model.JGS;
            parm[1].Value = model.JGSSYTJ;
            parm[2].Value = model.SFZDY;
            parm[3].Value = model.XXLBDMSFKXG;
            parm[4].Value = model.GXSXDM;
            parm[5].Value = model.SYQK;
            parm[6].Value = model.ZXXXXDM;
            parm[7].Value = model.ZXXLB;
            parm[8].Value = model.Ver;
            parm[9].Value = model.Updater;
            parm[10].Value = model.XXDM;
            // UpdateTime is sent as a yyyy-MM-dd string, so only the date part reaches the
            // DateTime parameter.
            parm[11].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            parm[12].Value = model.Tel;
            parm[13].Value = model.XXMC;
            parm[14].Value = model.XXMCSZM;
            parm[15].Value = model.DQDM;
            parm[16].Value = model.DQDMAll;
            parm[17].Value = model.LSGXDM;
            parm[18].Value = model.XXLBDM;
            parm[19].Value = model.CXFLDM;

            // Runs inside the caller's transaction and returns true when at least one row was
            // inserted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parm) > 0;
        }

        /// <summary>
        /// Filters by lookup names instead of codes and by a keyword in xxmc. When lastYearDataBase
        /// is set, it keeps only schools whose xxdm also exists in that database's schoolinfo.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, string[] lsgxmcs, string[] xxlbmcs, string[] cxflmcs, string xxmcKey, string lastYearDataBase)
        {
            List<ModelSchoolInfo> model = new List<ModelSchoolInfo>();

            StringBuilder strSql = new StringBuilder();
            string strSql1 = string.Empty;
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                strSql1 = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            }
            else
            {
                // The inner join to s1 drops schools that are absent from lastYearDataBase, and
                // none of its columns are selected. As in the code-based overload, the AND
                // conditions appended below extend this last join's ON clause.
                strSql1 = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM join {0}.dbo.schoolinfo s1 on s.xxdm=s1.xxdm ", lastYearDataBase);
            }
            strSql.Append(strSql1);
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqdmList = new List<string>();
                foreach (var dqdm in dqdms)
                {
                    dqdmList.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmList));
            }
            // Each name list becomes a group of ORed exact matches, e.g. {"A","B"} gives (
            // (ls.lsgxmc ='A') or (ls.lsgxmc ='B') ). Different lists are combined with AND.
            if (lsgxmcs != null && lsgxmcs.Length > 0)
            {
                List<string> lsgxmcList = new List<string>();
                foreach (var lsgxmc in lsgxmcs)
                {
                    lsgxmcList.Add(string.Format(" (ls.lsgxmc ='{0}') ", EscapeSqlLiteral(lsgxmc)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", lsgxmcList));
            }

            if (xxlbmcs != null && xxlbmcs.Length > 0)
            {
                List<string> xxlbmcList = new List<string>();
                foreach (var xxlbmc in xxlbmcs)
                {
                    xxlbmcList.Add(string.Format(" (lb.xxlbmc = '{0}') ", EscapeSqlLiteral(xxlbmc)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", xxlbmcList));
            }


            if (cxflmcs != null && cxflmcs.Length > 0)
            {
                List<string> cxflmcList = new List<string>();
                foreach (var cxflmc in cxflmcs)
                {
                    cxflmcList.Add(string.Format(" (cx.cxflmc= '{0}') ", EscapeSqlLiteral(cxflmc)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", cxflmcList));
            }
            if (!string.IsNullOrEmpty(xxmcKey))
            {
                strSql.AppendFormat(" and (s.xxmc like '%{0}%')", EscapeSqlLiteral(xxmcKey));
            }
            // Results are sorted by dqdm, then xxlbdm, lsgxdm and cxfldm.
            strSql.Append(" order by s.dqdm,s.xxlbdm,s.lsgxdm,s.cxfldm ");

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql.ToString());
            if (dt == null || dt.Rows.Count == 0)
            {
                return model;
            }
            else
            {
                model = ModelSchoolInfo.DataTableToList(dt);
            }

            return model;
        }

        /// <summary>
        /// 检测dataBaseName(账套)下的schoolinfo是否存在指定学校
        /// </summary>
        public bool ExistInSchoolInfo(string xxdm, string dataBaseName)
        {
            // Returns false without a query when either argument is empty or dataBaseName contains
            // a fixed marker text.
            if (string.IsNullOrEmpty(xxdm) || string.IsNullOrEmpty(dataBaseName) || dataBaseName.Contains("无上年账套"))
            {
                return false;
            }

            string sql = string.Format("select count(*) from {0}.dbo.schoolinfo where xxdm='{1}'", dataBaseName, EscapeSqlLiteral(xxdm));
            // The scalar count is converted with Convert.ToInt16, and any positive count means the
            // school exists in that database.
            int result = Convert.ToInt16(SqlHelper.DataBaseHelper.ExecuteScalar(sql));
            if (result > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is placed
        /// in, e.g. O'Neil becomes O''Neil. null stays null, and string.Format then writes it as
        /// empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
