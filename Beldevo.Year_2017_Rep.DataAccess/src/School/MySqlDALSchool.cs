/*
 * Builds and runs MySQL statements against schoolinfo and its lookup tables (regioninfo,
 * lsgxdminfo, xxlbdminfo, cxfldminfo). It returns counts, ModelSchoolInfo collections or
 * DataTables, inserts single rows, and copies rows into another schema. Most methods build SQL
 * text with string formatting: filter values pass through EscapeSqlValue, identifiers through
 * QuoteIdentifier, and sort words through SortDirection. Insert is the only method that binds
 * MySqlParameter values. Database calls go through the shared SqlHelper.DataBaseHelper, except
 * SelectAllSchoolclassificationinfo, which delegates to SchoolHelper. SqlHelper.DBCodeName
 * qualifies table names when a global flag asks for it, and in some queries it always qualifies
 * the lookup tables.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions;
using MySql.Data.MySqlClient;

#endregion
namespace Beldevo.Year_2017_Rep.DataAccess.School
{
    /// <summary>
    /// Holds no state; every method builds its statement from its arguments and the static
    /// SqlHelper settings, so instances can be shared freely.
    /// </summary>
    public class MySqlDALSchool : IDALSchool
    {
        /// <summary>
        /// Doubles each backslash and each single quote so the value can sit inside a '...'
        /// literal; for example O'Neil becomes O''Neil. A null stays null, and string.Format
        /// renders it as an empty string, so the literal becomes ''. The characters % and _ are
        /// left as they are, so inside LIKE patterns they still act as wildcards.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Splits on dots and wraps each part in backticks, doubling any backtick inside a part.
        /// For example, db.schoolinfo becomes `db`.`schoolinfo`, and a`b becomes `a``b`.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.Join(".", name.Split('.').Select(p => "`" + p.Replace("`", "``") + "`"));
        }

        /// <summary>
        /// Matches case-insensitively and returns only DESC, ASC or an empty string. Null or any
        /// other word yields an empty string, which leaves MySQL's default ascending order.
        /// </summary>
        private static string SortDirection(string order)
        {
            if (string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase)) return "DESC";
            if (string.Equals(order, "asc", StringComparison.OrdinalIgnoreCase)) return "ASC";
            return string.Empty;
        }

        /// <summary>
        /// Applies the same filter conditions as SelectSchool, but joins only regioninfo and has no
        /// ordering or paging. The count can therefore include schools whose lookup rows are
        /// missing, which SelectSchool's inner joins would drop.
        /// </summary>
        public int Count
            (string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms,
                short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null, SchoolTypeOptions schoolTypeOption=SchoolTypeOptions.QB)
        {
            string cmdText = string.Empty;
            // In global mode both tables are qualified with SqlHelper.DBCodeName; otherwise they
            // resolve in the connection's current schema.
            if (global)
            {
                cmdText = string.Format("select count(1) from {0}.schoolinfo s  join {0}.regioninfo r on s.dqdm=r.dqdm ", SqlHelper.DBCodeName);
            }
            else
            {
                cmdText = @"select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm  ";
            }



            // Conditions are collected here and joined with " and " only at the end, so each entry
            // carries no leading and.
            var wheres = new List<string>();

            //根地区的学校累加到父地区的统计报表中
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                // A "00" anywhere in dqdms skips the dqdm filter entirely. Otherwise each code
                // becomes a prefix match and the matches are ORed; for example {"11","1201"} gives
                // ( (s.dqdm like '11%') or (s.dqdm like '1201%') ).
                List<string> dqdmsParam = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqdmsParam.Add(string.Format(" (s.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                }
                wheres.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmsParam)));
            }


            // The null and empty checks are covered by IsNullOrWhiteSpace, so null, empty and
            // whitespace-only text all add no condition.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && !string.IsNullOrWhiteSpace(searchxxdmorxxmc))
            {
                wheres.Add(string.Format(" ( s.xxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", EscapeSqlValue(searchxxdmorxxmc)));
            }

            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && !string.IsNullOrWhiteSpace(searchxxdmfirstchar))
            {
                wheres.Add(string.Format(" s.xxmcszm like '{0}%'", EscapeSqlValue(searchxxdmfirstchar)));
            }

            // Unlike the two search strings above, this uses IsNullOrEmpty, so whitespace-only
            // text still adds a filter.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                wheres.Add(string.Format(" ( s.dqdm like '{0}%' or r.dqmc like '%{0}%' ) ", EscapeSqlValue(searchedDQDMorDQMC)));
            }


            // The short codes are joined as bare numbers, for example {1,3} gives in (1,3), so
            // they need no quoting or escaping.
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                wheres.Add(string.Format(" s.lsgxdm in ({0})", string.Join(",", lsgxdms)));
            }

            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                wheres.Add(string.Format(" s.xxlbdm in ({0})", string.Join(",", xxlbdms)));
            }

            if (cxfldms != null && cxfldms.Length > 0)
            {
                wheres.Add(string.Format(" s.cxfldm in ({0})", string.Join(",", cxfldms)));
            }

            //学校类别量类别
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                // Applies only when xxlbdms is empty, so explicit xxlbdm codes take precedence
                // over schoolTypeOption. XXLBC1 keeps xxlbdm values whose text starts with 1,
                // XXLBNotC1 keeps the rest, and any other option adds nothing.
                if (schoolTypeOption == SchoolTypeOptions.XXLBC1)
                {
                    wheres.Add(" (s.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.XXLBNotC1)
                {
                    wheres.Add(" (s.xxlbdm not like '1%') ");
                }
            }


            // Without any conditions the statement counts every joined row with no WHERE clause.
            if (wheres.Count > 0)
            {
                cmdText = string.Format("{0} where {1}", cmdText, string.Join(" and ", wheres));
            }


            // Runs the statement as a single scalar query and converts the result to int through
            // the helper's generic ExecuteScalar.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(cmdText);
        }

        /// <summary>
        /// Returns one page of schools joined to their four lookup names, with filters, sort and
        /// paging built into one SQL string. The page is read row by row into ModelSchoolInfo
        /// objects.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchool
            (string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms,
                short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc, SchoolTypeOptions schoolTypeOption=SchoolTypeOptions.QB)
        {
            var retList = new ObservableCollection<ModelSchoolInfo>();
            var strBuilder = new StringBuilder();

            // Both variants already end in a WHERE clause holding the join conditions, so every
            // filter below is appended with a leading and.
            if (global)
            {

                strBuilder.AppendFormat(@"SELECT  a . SchoolID  AS  SchoolID ,  a . XXDM  AS  XXDM ,  a . XXMC  AS  XXMC ,  a . XXMCSZM  AS  XXMCSZM , 
 a . DQDM  AS  DQDM ,  a . DQDMAll  AS  DQDMAll ,  a . LSGXDM   AS  LSGXDM ,  a . XXLBDM   AS  XXLBDM ,  a . CXFLDM   AS  CXFLDM , 
 a . JSZ  AS  JSZ , a . PHX  AS  PHX , a . MZXX  AS  MZXX , a . EDUC  AS  EDUC , a . PROV  AS  PROV , a . CITY  AS  CITY , a . COUN  AS  COUN ,
 a . JGS   AS  JGS ,  a . JGSSYTJ  AS  JGSSYTJ ,  a . SFZDY   AS  SFZDY ,  a . XXLBDMSFKXG  AS  XXLBDMSFKXG ,  a . GXSXDM   AS  GXSXDM , 
 a . SYQK  AS  SYQK ,  a . ZXXXXDM  AS  ZXXXXDM ,  a . ZXXLB   AS  ZXXLB ,  a . Ver   AS  Ver ,  a . Updater  AS  Updater , 
 a . UpdateTime  AS  UpdateTime ,  a . Tel   AS  Tel ,  b . DQMC  AS  dqmc ,  c . LSGXMC   AS  lsgxmc ,  d . XXLBMC   AS  xxlbmc ,
 e . CXFLMC   AS  cxflmc  FROM (((({0}. schoolinfo   a   JOIN {0}. regioninfo   b ) JOIN {0}. lsgxdminfo   c ) JOIN {0}. xxlbdminfo   d ) 
JOIN {0}. cxfldminfo   e )WHERE (( a . DQDM  =  b . DQDM )  AND ( a . LSGXDM  =  c . LSGXDM )  AND ( a . XXLBDM  =  d . XXLBDM )  AND 
( a . CXFLDM  =  e . CXFLDM ))", SqlHelper.DBCodeName);
            }
            else
            {
                strBuilder.AppendFormat(
            @"SELECT  a . SchoolID  AS  SchoolID ,  a . XXDM  AS  XXDM ,  a . XXMC  AS  XXMC ,  a . XXMCSZM  AS  XXMCSZM , 
 a . DQDM  AS  DQDM ,  a . DQDMAll  AS  DQDMAll ,  a . LSGXDM   AS  LSGXDM ,  a . XXLBDM   AS  XXLBDM ,  a . CXFLDM   AS  CXFLDM ,
 a . JSZ  AS  JSZ , a . PHX  AS  PHX , a . MZXX  AS  MZXX , a . EDUC  AS  EDUC , a . PROV  AS  PROV , a . CITY  AS  CITY , a . COUN  AS  COUN ,
 a . JGS   AS  JGS ,  a . JGSSYTJ  AS  JGSSYTJ ,  a . SFZDY   AS  SFZDY ,  a . XXLBDMSFKXG  AS  XXLBDMSFKXG ,  a . GXSXDM   AS  GXSXDM , 
 a . SYQK  AS  SYQK ,  a . ZXXXXDM  AS  ZXXXXDM ,  a . ZXXLB   AS  ZXXLB ,  a . Ver   AS  Ver ,  a . Updater  AS  Updater ,
 a . UpdateTime  AS  UpdateTime ,  a . Tel   AS  Tel ,  b . DQMC  AS  dqmc ,  c . LSGXMC   AS  lsgxmc ,  d . XXLBMC   AS  xxlbmc , 
 e . CXFLMC   AS  cxflmc  FROM (((( schoolinfo   a   JOIN  regioninfo   b ) JOIN  lsgxdminfo   c ) JOIN  xxlbdminfo   d )  
JOIN  cxfldminfo   e )WHERE (( a . DQDM  =  b . DQDM )  AND ( a . LSGXDM  =  c . LSGXDM )  AND ( a . XXLBDM  =  d . XXLBDM )  
AND ( a . CXFLDM  =  e . CXFLDM ))", SqlHelper.DBCodeName);
            }

            //根地区的学校累加到父地区的统计报表中
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                // Uses the same "00" rule and ORed prefix matches as Count, here against a.dqdm.
                var dqdmsParam = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqdmsParam.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                }
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmsParam));
            }

            if (
                searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty &&
                !string.IsNullOrWhiteSpace(searchxxdmorxxmc))
            {
                strBuilder.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlValue(searchxxdmorxxmc));
            }

            if (
                searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty &&
                !string.IsNullOrWhiteSpace(searchxxdmfirstchar))
            {
                strBuilder.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlValue(searchxxdmfirstchar));
            }

            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                strBuilder.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                strBuilder.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                strBuilder.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }


            //用于关键字查询
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {
                // Any non-empty text, including whitespace, matches either a dqdm prefix or part
                // of the regioninfo name.
                strBuilder.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", EscapeSqlValue(searchdqdmordqmc));
            }

            //学校类别量类别
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                // As in Count, explicit xxlbdms override schoolTypeOption.
                if (schoolTypeOption == SchoolTypeOptions.XXLBC1)
                {
                    strBuilder.Append(" and (a.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.XXLBNotC1)
                {
                    strBuilder.Append(" and (a.xxlbdm not like '1%') ");
                }
            }

            // A custom sort needs both a column and an order. The column is quoted by
            // QuoteIdentifier, so a.xxmc becomes `a`.`xxmc`. If order is not asc or desc, the
            // direction is empty and the sort is ascending.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strBuilder.AppendFormat(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }
            // With no sort column, a fixed eight-column order is used and the order value sets the
            // direction for each column. If sortColumn is set but order is empty, neither branch
            // runs and rows come back unordered.
            if (string.IsNullOrEmpty(sortColumn))
            {
                strBuilder.AppendFormat(" order by a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", SortDirection(order));
            }

            // index is a row offset, not a page number; for example, index 40 with length 20
            // returns rows 41 to 60. A length of 0 or less returns every matching row.
            if (length > 0)
            {
                strBuilder.AppendFormat(" limit {0},{1}", index, length);
            }
            // The using block disposes the reader before the list is returned, so the
            // ModelSchoolInfo constructor must copy what it needs from the current row.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader
                (CommandType.Text, strBuilder.ToString()))
            {
                while (reader.Read())
                {
                    retList.Add(new ModelSchoolInfo(reader));
                }
            }
            return retList;
        }

        /// <summary>
        /// Produces an export-style table whose column names are the display aliases in the SELECT
        /// list, not the database column names. It has the same filters as SelectSchool minus the
        /// keyword search and schoolTypeOption, and no default ordering.
        /// </summary>
        public DataTable SelectSchoolDataTable
            (string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms,
                short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            var strBuilder = new StringBuilder();

            if (global)
            {
                strBuilder.AppendFormat("SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM {0}.schoolinfo a,{0}.regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }
            else
            {
                // In non-global mode only schoolinfo and regioninfo come from the current schema;
                // the three code tables are still read from SqlHelper.DBCodeName.
                strBuilder.AppendFormat("SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况  FROM schoolinfo a,regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }

            //根地区的学校累加到父地区的统计报表中
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {

                List<string> dqdmsParam = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqdmsParam.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                }
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmsParam));
            }

            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && !string.IsNullOrWhiteSpace(searchxxdmorxxmc))
            {
                strBuilder.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlValue(searchxxdmorxxmc));
            }

            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && !string.IsNullOrWhiteSpace(searchxxdmfirstchar))
            {
                strBuilder.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlValue(searchxxdmfirstchar));
            }

            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                strBuilder.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }

            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                strBuilder.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                strBuilder.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }

            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // An a. prefix is placed before the quoted column, so sortColumn is expected to be
                // a bare schoolinfo column name such as xxmc.
                strBuilder.AppendFormat(" ORDER BY a.{0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }

            if (length > 0)
            {
                strBuilder.AppendFormat(" limit {0},{1}", index, length);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strBuilder.ToString());
        }

        /// <summary>
        /// Fetches the first row whose XXDM equals xxdm, or returns null when none matches.
        /// </summary>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo")
        {
            ModelSchoolInfo model = null;
            string cmdText = string.Empty;
            // A non-empty datasetName becomes the schema prefix and overrides global. Only when it
            // is empty does global decide between SqlHelper.DBCodeName and no prefix.
            // datatableName is quoted in both cases.
            if (string.IsNullOrEmpty(datasetName))
            {
                cmdText = string.Format(@"SELECT * FROM {1}{2} WHERE XXDM='{0}' limit 0,1", EscapeSqlValue(xxdm), (global ? SqlHelper.DBCodeName + "." : ""), QuoteIdentifier(datatableName));
            }
            else
            {
                cmdText = string.Format(@"SELECT * FROM {1}{2} WHERE XXDM='{0}' limit 0,1", EscapeSqlValue(xxdm), (QuoteIdentifier(datasetName) + "."), QuoteIdentifier(datatableName));
            }
            using (
                DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, cmdText))
            {
                // Only the first row is read; limit 0,1 already restricts the result to a single
                // row.
                if (reader.Read())
                {
                    model = new ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// 查询符合条件的学校信息数据
        /// </summary>
        /// <paramname="filer">条件语句</param>
        /// <returns>学校信息DataSet</returns>
        public DataTable SelectSchoolByWhere(string filer)
        {
            // filer is inserted verbatim as the whole WHERE condition, so the caller must pass
            // complete, valid SQL such as xxdm='x'.
            string cmdText = string.Format("select * from schoolinfo where  {0}", filer);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdText);
            // An empty result is returned as null rather than as an empty table, so callers must
            // check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            ModelSchoolInfo model = null;
            // Placeholder {1} prefixes only schoolinfo and regioninfo, and only when global is
            // true. The lookup tables are always read from SqlHelper.DBCodeName through {2}.
            string cmdText = string.Format(
                @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {1}schoolinfo s JOIN {1}regioninfo r ON s.DQDM=r.DQDM JOIN {2}.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {2}.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {2}.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM='{0}' limit 0,1",
                EscapeSqlValue(xxdm), (global ? SqlHelper.DBCodeName + "." : ""), SqlHelper.DBCodeName);
            using (
                DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, cmdText))
            {
                if (reader.Read())
                {
                    model = new ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        public List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            var retList = new List<ModelSchoolInfo>();
            string cmdText =
                @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            // A dqdm of "00" or a single character leaves the query unfiltered, so every school is
            // returned. Otherwise regioninfo rows are matched by dqdm prefix.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                cmdText = string.Format("{0} WHERE r.DQDM LIKE '{1}%'   ", cmdText, EscapeSqlValue(dqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdText);
            if (dt == null || dt.Rows.Count == 0)
            {
                return retList;
            }
            // Non-empty results are converted in one pass by ModelSchoolInfo.DataTableToList.
            // Empty results return the empty list created above, never null.
            retList = ModelSchoolInfo.DataTableToList(dt);
            return retList;
        }

        /// <summary>
        /// Loads detail rows narrowed by dqdm prefixes, lsgxdm codes and xxlbdm codes, each group
        /// optional.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms)
        {
            var retList = new List<ModelSchoolInfo>();
            var strBuilder = new StringBuilder();
            string cmdTextDefault =
                @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            strBuilder.Append(cmdTextDefault);
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                var dqdmsParam = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqdmsParam.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                }
                // The base text has no WHERE, so this and the following conditions extend the ON
                // clause of the last JOIN. For inner joins this filters rows the same way a WHERE
                // clause would.
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmsParam));
            }

            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // lsgxdm and xxlbdm are compared on the lookup tables; the join conditions make
                // those values equal to the school's own codes.
                strBuilder.AppendFormat(" and ls.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                strBuilder.AppendFormat(" and lb.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strBuilder.ToString());
            if (dt == null || dt.Rows.Count == 0)
            {
                return retList;
            }
            retList = ModelSchoolInfo.DataTableToList(dt);
            return retList;
        }

        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {
            var retList = new List<ModelSchoolInfo>();
            // Returns schools whose ZXXXXDM points at xxdm, excluding the row for xxdm itself.
            string cmdText = string.Format("SELECT * FROM schoolinfo WHERE ZXXXXDM='{0}' AND  XXDM<>'{0}'", EscapeSqlValue(xxdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdText);
            if (dt == null || dt.Rows.Count == 0)
            {
                return retList;
            }
            retList = ModelSchoolInfo.DataTableToList(dt);
            return retList;
        }


        /// <summary>
        /// 数据复制
        /// </summary>
        /// <param name="TargetDBName"></param>
        /// <param name="dqdm"> 根据地区代码查询,值可以为Null或为空</param>
        /// <param name="dwdm">
        /// 根据单位代码查询(单位机构+直属学校)，值不能为Null或空或空白串，（dqdm为Null或为空或"00"）时可以为"00"，
        /// 本参数值优先于dqdm
        /// </param>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            //给出机构查询时，当前账号的机构至少会有这部分数据
            var cmdText = string.Empty;

            // When dwdm is non-empty it takes precedence over dqdm, as the parameter notes say.
            if (string.IsNullOrEmpty(dwdm))
            {
                // An empty dqdm, or one starting with 00, copies every schoolinfo row from
                // SqlHelper.DBCodeName. Any other value copies only rows with that dqdm prefix.
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    cmdText = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo",
                QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName);
                }
                else
                {
                    cmdText = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo where dqdm like '{2}%'",
                QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSqlValue(dqdm));
                }
            }
            else
            {
                // Copies the row whose xxdm is dwdm together with every row whose ZXXXXDM is dwdm.
                cmdText = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'",
                QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSqlValue(dwdm));
            }

            // insert ... select * maps columns by position, so the target schoolinfo must have the
            // same columns in the same order. No transaction is passed, so the copy runs as a
            // single statement of its own.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(cmdText);
        }

        /// <summary>
        /// 复制映射表
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="datasetName">表名称</param>
        /// <param name="index">1导入 超级上报数据</param>
        /// <param name="TargetDBName"></param>
        public void CopyInto(string TargetDBName, string dqdm, string datasetName, int index)
        {
            //给出机构查询时，当前账号的机构至少会有这部分数据
            var cmdText = string.Empty;
            var dqdmparam = string.Empty;
            // Checks information_schema for a table named datasetName in schema TargetDBName. If
            // it does not exist, the method does nothing.
            string sqlExistDataBaseName=string.Format("SELECT * FROM information_schema.TABLES WHERE table_schema='{0}' AND TABLE_NAME='{1}'",EscapeSqlValue(TargetDBName),EscapeSqlValue(datasetName));
            DataTable targetDbDatsetDt = SqlHelper.DataBaseHelper.GetDataTable(sqlExistDataBaseName);
            if (targetDbDatsetDt.Rows.Count>0)
            {
                // For codes longer than two characters, rows for '00' and for every two-character
                // prefix of dqdm are also copied. For example, 110101 adds dqdm='00', '11', '1101'
                // and '110101'. With an odd length such as 11010, only '11' and '1101' are added.
                if (dqdm.Length > 2)
                {
                    dqdmparam += " OR dqdm='00' ";
                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        dqdmparam += string.Format(" OR dqdm='{0}'", EscapeSqlValue(dqdm.Substring(0, (i + 1) * 2)));
                    }
                }
                // The base condition takes the dqdm prefix match and the fixed literal 999999999.
                // The prefix terms built above are appended after it as extra OR branches.
                cmdText = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'",
                QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSqlValue(dqdm), QuoteIdentifier(datasetName));

                cmdText += dqdmparam;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(cmdText);
            }
            
        }

        /// <summary>
        /// 查询除机构以外的学校
        /// </summary>
        /// <paramname="dqdm">地区代码</param>
        /// <returns>机构学校信息</returns>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<ModelSchoolInfo> retList = new ObservableCollection<ModelSchoolInfo>();
            // Matches DQDM exactly rather than by prefix, ordered by XXDM, then ZXXXXDM, then
            // ZXXLB.
            string cmdText = string.Format(
                @"SELECT * FROM schoolinfo WHERE DQDM='{0}' ORDER BY XXDM,ZXXXXDM,ZXXLB", EscapeSqlValue(dqdm));
            using (
                DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, cmdText))
            {
                while (reader.Read())
                {
                    retList.Add(new ModelSchoolInfo(reader));
                }
            }
            return retList;
        }

        /// <summary>
        /// 查询学校信息明细
        /// </summary>
        /// <paramname="xxdms">学校代码数组</param> 
        /// <returns>学校信息</returns>
        public ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            var retList = new ObservableCollection<ModelSchoolInfo>();
            var strBuilder = new StringBuilder();

            // An empty array returns an empty collection without touching the database.
            if (xxdms.Length == 0)
            {
                return retList;
            }
            strBuilder.Append("select * from schoolinfo where ");
            // Builds ( xxdm='a' or xxdm='b' ... ) with the opening parenthesis on the first item
            // and the closing one after the loop. A repeated code still yields each matching row
            // only once.
            for (int i = 0; i < xxdms.Length; i++)
            {
                if (i == 0)
                {
                    strBuilder.AppendFormat(" ( xxdm='{0}' ", EscapeSqlValue(xxdms[i]));
                }
                else
                {
                    strBuilder.AppendFormat(" or xxdm='{0}' ", EscapeSqlValue(xxdms[i]));
                }
            }
            strBuilder.Append(")");
            using (
                DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strBuilder.ToString()))
            {
                while (reader.Read())
                {
                    retList.Add(new ModelSchoolInfo(reader));
                }
            }
            return retList;
        }

        /// <summary>
        /// 按照机构层次查询机构办别配置信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelnum">机构层次分类层次（-1/0/1/2/3）</param>
        /// <returns></returns>
        public DataTable SelectXXBS(string dqdm, int levelnum)
        {
            // A null or empty dqdm returns null before any query runs.
            if (string.IsNullOrEmpty(dqdm)) return null;
            string where = string.Empty;
            switch (levelnum)
            {
                // Level -1 selects only rows with levelnum -1; level 0 adds the exact dqdm. Level
                // 1 also adds the first two characters of dqdm, so dqdm must have at least 2
                // characters, or Substring throws.
                case -1:
                    where = " levelnum=-1 ";
                    break;
                case 0:
                    where = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeSqlValue(dqdm));
                    break;
                case 1:
                    where = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // Levels 2 and 3 add the two-character prefix, and also the four-character
                    // prefix unless the trimmed dqdm ends in seven zeros. For example, 110000000
                    // gives dqdm and 11, while 110100000 gives dqdm, 1101 and 11.
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        where = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        where = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSqlValue(dqdm),
                            EscapeSqlValue(dqdm.Substring(0, 4)), EscapeSqlValue(dqdm.Substring(0, 2)));
                    }
                    break;
                default:
                    break;
            }
            string cmdText = string.Format("select levelnum,CLASSIFICATION from schoolclassificationinfo where {0} ", where);
            return SqlHelper.DataBaseHelper.GetDataTable(cmdText);
        }

        /// <summary>
        /// Passes the table name to SchoolHelper.GetElement and returns the XElement it produces.
        /// </summary>
        public XElement SelectAllSchoolclassificationinfo()
        {
            string className = "schoolclassificationinfo";
            return SchoolHelper.GetElement(className);
        }
        /// <summary>
        /// Inserts one school row inside the caller's transaction; committing or rolling back stays
        /// with the caller. It returns true when at least one row was affected.
        /// </summary>
        public bool Insert
            (DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty datasetName is quoted and given a trailing dot, so an empty one leaves
            // the table unqualified.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName = QuoteIdentifier(datasetName) + ".";
            }

            var builder = new StringBuilder();

            //Insert
            builder.AppendFormat("insert into {0}{1}(",datasetName,QuoteIdentifier(datatableName));
            // The column list, the ?-prefixed placeholder list, the parameter array and the
            // index-based value assignments below are all in the same order. Adding or removing a
            // column means changing all four together.
            builder.Append(
                "JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");
            builder.Append(") values (");
            builder.Append(
                "?JGS,?JGSSYTJ,?SFZDY,?XXLBDMSFKXG,?GXSXDM,?SYQK,?ZXXXXDM,?ZXXLB,?Ver,?Updater,?XXDM,?UpdateTime,?Tel,?XXMC,?XXMCSZM,?DQDM,?DQDMAll,?LSGXDM,?XXLBDM,?CXFLDM");
            builder.Append(") ");

            var insertParam = new[]
                {
                    new MySqlParameter("?JGS", MySqlDbType.Int16, 3),
                    new MySqlParameter("?JGSSYTJ", MySqlDbType.Int16, 3),
                    new MySqlParameter("?SFZDY", MySqlDbType.Int16,1),
                    new MySqlParameter("?XXLBDMSFKXG", MySqlDbType.Int16,1),
                    new MySqlParameter("?GXSXDM", MySqlDbType.Int16,2),
                    new MySqlParameter("?SYQK", MySqlDbType.Int16,1),
                    new MySqlParameter("?ZXXXXDM", MySqlDbType.VarChar, 11),
                    new MySqlParameter("?ZXXLB", MySqlDbType.Int16,1),
                    new MySqlParameter("?Ver", MySqlDbType.Int64, 20),
                    new MySqlParameter("?Updater", MySqlDbType.VarChar, 20),
                    new MySqlParameter("?XXDM", MySqlDbType.VarChar, 11),
                    new MySqlParameter("?UpdateTime", MySqlDbType.DateTime),
                    new MySqlParameter("?Tel", MySqlDbType.VarChar, 13),
                    new MySqlParameter("?XXMC", MySqlDbType.VarChar, 150),
                    new MySqlParameter("?XXMCSZM", MySqlDbType.VarChar, 150),
                    new MySqlParameter("?DQDM", MySqlDbType.VarChar, 9),
                    new MySqlParameter("?DQDMAll", MySqlDbType.VarChar, 9),
                    new MySqlParameter("?LSGXDM", MySqlDbType.Int16, 2),
                    new MySqlParameter("?XXLBDM", MySqlDbType.Int16, 5),
                    new MySqlParameter("?CXFLDM", MySqlDbType.Int16, 3)
                };

            //值传入
            insertParam[0].Value = model.JGS;
            insertParam[1].Value = model.JGSSYTJ;
            insertParam[2].Value = model.SFZDY;
            insertParam[3].Value = model.XXLBDMSFKXG;
            insertParam[4].Value = model.GXSXDM;
            insertParam[5].Value = model.SYQK;
            insertParam[6].Value = model.ZXXXXDM;
            insertParam[7].Value = model.ZXXLB;
            insertParam[8].Value = model.Ver;
            insertParam[9].Value = model.Updater;
            insertParam[10].Value = model.XXDM;
            // UpdateTime is passed as a yyyy-MM-dd string, so its time of day is not sent to the
            // database.
            insertParam[11].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            insertParam[12].Value = model.Tel;
            insertParam[13].Value = model.XXMC;
            insertParam[14].Value = model.XXMCSZM;
            insertParam[15].Value = model.DQDM;
            insertParam[16].Value = model.DQDMAll;
            insertParam[17].Value = model.LSGXDM;
            insertParam[18].Value = model.XXLBDM;
            insertParam[19].Value = model.CXFLDM;

            // The parameter array is passed with the statement, so these values are bound by the
            // driver rather than written into the SQL text.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery
                (trans, CommandType.Text, builder.ToString(), insertParam) > 0;
        }

        /// <summary>
        /// 查询学校信息明细和地区、隶属关系、学校类别及城乡分类等文字
        /// </summary>
        /// <paramname="dqdms">年度地区代码数组</param>
        /// <paramname="lsgxmcs">隶属关系名称数组</param>
        /// <paramname="xxlbmcs">学校类别名称数组</param>
        /// <paramname="cxflmcs">城乡分类名称数组</param>
        /// <returns>学校信息</returns>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, string[] lsgxmcs,
            string[] xxlbmcs, string[] cxflmcs, string xxmcKey, string lastYearDataBase)
        {
            var retList = new List<ModelSchoolInfo>();
            var strBuilder = new StringBuilder();
            string cmdTextDefault = string.Empty;
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                cmdTextDefault = @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            }
            else
            {
                // Joining lastYearDataBase.schoolinfo on xxdm keeps only schools that also exist
                // in that schema. The filters below then extend this join's ON clause.
                cmdTextDefault = string.Format(@"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM join {0}.schoolinfo s1 on s.xxdm=s1.xxdm ", QuoteIdentifier(lastYearDataBase));
            }
            strBuilder.Append(cmdTextDefault);

            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                var dqdmsParam = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqdmsParam.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                }
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", dqdmsParam));
            }

            // Names are compared by exact equality after escaping, so they must match the lookup
            // table text exactly.
            if (lsgxmcs != null && lsgxmcs.Length > 0)
            {
                var lsgxmcsParam = new List<string>();
                foreach (var lsgxmc in lsgxmcs)
                {
                    lsgxmcsParam.Add(string.Format(" (ls.lsgxmc ='{0}') ", EscapeSqlValue(lsgxmc)));
                }
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", lsgxmcsParam));
            }
            if (xxlbmcs != null && xxlbmcs.Length > 0)
            {
                var xxlbmcsParam = new List<string>();
                foreach (var xxlbmc in xxlbmcs)
                {
                    xxlbmcsParam.Add(string.Format(" (lb.xxlbmc = '{0}') ", EscapeSqlValue(xxlbmc)));
                }
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", xxlbmcsParam));
            }
            if (cxflmcs != null && cxflmcs.Length > 0)
            {
                var cxflmcsParam = new List<string>();
                foreach (string cxflmc in cxflmcs)
                {
                    cxflmcsParam.Add(string.Format(" (cx.cxflmc= '{0}') ", EscapeSqlValue(cxflmc)));
                }
                strBuilder.AppendFormat(" and ({0}) ", string.Join(" or ", cxflmcsParam));
            }

            // xxmcKey is matched as a substring of the school name; empty or null adds no
            // condition.
            if (!string.IsNullOrEmpty(xxmcKey))
            {
                strBuilder.AppendFormat(" and (s.xxmc like '%{0}%')", EscapeSqlValue(xxmcKey));
            }
            strBuilder.Append(" order by s.dqdm,s.xxlbdm,s.lsgxdm,s.cxfldm ");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strBuilder.ToString());
            if (dt == null || dt.Rows.Count == 0)
            {
                return retList;
            }
            retList = ModelSchoolInfo.DataTableToList(dt);
            return retList;
        }

        /// <summary>
        /// Reports whether dataBaseName.schoolinfo contains a row with this xxdm.
        /// </summary>
        public bool ExistInSchoolInfo(string xxdm, string dataBaseName)
        {
            // Empty arguments, or a database name containing the given marker text, return false
            // without running a query.
            if (string.IsNullOrEmpty(xxdm) || string.IsNullOrEmpty(dataBaseName)||dataBaseName.Contains("无上年账套"))
            {
                return false;
            }
            var cmdText = string.Format("select count(*) from {0}.schoolinfo where xxdm='{1}'", QuoteIdentifier(dataBaseName), EscapeSqlValue(xxdm));
            // A count of zero returns false; the scalar is converted with Convert.ToInt16.
            if (Convert.ToInt16(SqlHelper.DataBaseHelper.ExecuteScalar(cmdText)) <= 0)
            {
                return false;
            }
            return true;
        }
    }
}
