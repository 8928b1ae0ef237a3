/*
 * Runs the same school lookups, counts, inserts and copies as IDALSchool describes, against SQL
 * Server through SqlHelper.DataBaseHelper, building SQL text from the caller's filters. Count,
 * SelectSchool and SelectSchoolDataTable append the same region, keyword, first-letter and
 * code-array conditions, so a page and its total stay consistent. The global flag moves schoolinfo
 * and regioninfo to the SqlHelper.DBCodeName database, while the code lookup tables always come
 * from there. Text values have their single quotes doubled before concatenation. Sort input is
 * checked by CheckSortColumn and CheckSortOrder, which throw ArgumentException rather than
 * dropping bad values. Insert writes into the dbo schema on a caller-owned transaction and also
 * fills a SchoolID column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.Common;

using Beldevo.Model._2015;

namespace Beldevo.DataAccess.School
{
    public class SqlServerDALSchool : IDALSchool
    {
        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote, so "O'Brien" becomes "O''Brien" and can sit inside a
            // quoted literal. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验排序列名只包含标识符字符
        /// </summary>
        private static string CheckSortColumn(string column)
        {
            // Null or empty is returned unchanged. Any character other than a letter, digit,
            // underscore or dot throws ArgumentException("sortColumn"); for example "a.xxdm"
            // passes but "xxdm desc" fails on the space. char.IsLetterOrDigit also accepts
            // non-Latin letters. The name is returned as is, without brackets.
            if (string.IsNullOrEmpty(column))
            {
                return column;
            }
            foreach (char c in column)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new ArgumentException("sortColumn");
                }
            }
            return column;
        }

        /// <summary>
        /// 校验排序方向为升序或降序
        /// </summary>
        private static string CheckSortOrder(string order)
        {
            // Null, empty or whitespace-only input is returned untrimmed. Only "asc" or "desc" in
            // any case is accepted, returned trimmed; anything else throws
            // ArgumentException("order"), where the MySQL class would have returned an empty
            // string.
            if (string.IsNullOrEmpty(order) || order.Trim().Length == 0)
            {
                return order;
            }
            string trimmed = order.Trim();
            if (string.Equals(trimmed, "asc", StringComparison.OrdinalIgnoreCase) || string.Equals(trimmed, "desc", StringComparison.OrdinalIgnoreCase))
            {
                return trimmed;
            }
            throw new ArgumentException("order");
        }

        /// <summary>
        /// 根据查询条件获取学校数
        /// </summary>
        /// <param name="dqdms">区域代码数组</param>
        /// <param name="searchxxdmorxxmc">查询学校代码或是名字关键字</param>
        /// <param name="searchxxdmfirstchar">查询学校代码或名字首个字符</param>
        /// <param name="lsgxdms">隶属关系代码数组</param>
        /// <param name="xxlbdms">学校类别代码数组</param>
        /// <param name="cxfldms">城乡分类代码数组</param>
        /// <param name="global">是否查询全库还是查询当前所选数据库，若为false，则查询当前所选数据库</param>
        /// <param name="searchedDQDMorDQMC">查询地区代码或地区名称关键字</param>
        /// <returns></returns>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null)
        {
            string sbSql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            // When global is true, the count reads DBCodeName's schoolinfo. The count query has no
            // joins with the lookup tables.
            if (global)
            {
                sbSql = @"select count(1) from " + SqlHelper.DBCodeName + ".schoolinfo";
            }
            else
            {
                sbSql = @"select count(1) from schoolinfo";
            }
            List<string> lsWhere = new List<string>();

            // An exact "00" element anywhere in the array disables the region filter. Otherwise
            // each code becomes a prefix match, and the matches are OR'ed inside one bracketed
            // group.
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> lsTmpWHEREdqdm = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    lsTmpWHEREdqdm.Add(string.Format(" (dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                lsWhere.Add(" (" + string.Join(" or ", lsTmpWHEREdqdm) + ") ");
            }
            // Blank or whitespace-only keywords are skipped. Otherwise the keyword is matched as a
            // substring of the code or the name.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                lsWhere.Add(string.Format(@" ( xxdm like '%{0}%' or xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc)));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                lsWhere.Add(string.Format(" xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar)));
            }
            // string.Join on the short arrays writes bare numbers, for example {2,5} gives "lsgxdm
            // in (2,5)".
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                lsWhere.Add(string.Format(" lsgxdm in ({0})", string.Join(",", lsgxdms)));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                lsWhere.Add(string.Format(" xxlbdm in ({0})", string.Join(",", xxlbdms)));

            }
            if (cxfldms != null && cxfldms.Length > 0)
            {

                lsWhere.Add(string.Format(" cxfldm in ({0})", string.Join(",", cxfldms)));
            }
            // The region keyword is bound as @ parameters: one prefix pattern for dqdm and one
            // contains pattern for region names looked up in regioninfo. With global set,
            // regioninfo is read from DBCodeName.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                lsWhere.Add(string.Format(" ( dqdm like @searchdqdm or dqdm in (select dqdm from {0}regioninfo where dqmc like @searchdqmc) ) ", global ? SqlHelper.DBCodeName + "." : ""));
                parameters.Add(new SqlParameter("@searchdqdm", searchedDQDMorDQMC + "%"));
                parameters.Add(new SqlParameter("@searchdqmc", "%" + searchedDQDMorDQMC + "%"));
            }
            // With no conditions the WHERE clause is left out and all rows are counted.
            // Convert.ToInt32 turns the scalar into the result.
            if (lsWhere.Count > 0)
            {
                sbSql = string.Format("{0} where {1}", sbSql, string.Join(" and ", lsWhere));
            }
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sbSql, parameters.ToArray()));

        }

        /// <summary>
        /// 根据查询条件获取学校ObservableCollection集合
        /// </summary>
        /// <param name="dqdms">区域代码数组</param>
        /// <param name="searchxxdmorxxmc">查询学校代码或是名字关键字</param>
        /// <param name="searchxxdmfirstchar">查询学校代码或名字首个字符</param>
        /// <param name="lsgxdms">隶属关系代码数组</param>
        /// <param name="xxlbdms">学校类别代码数组</param>
        /// <param name="cxfldms">城乡分类代码数组</param>
        /// <param name="index">当前页（从0开始）</param>
        /// <param name="length">查询条数</param>
        /// <param name="sortColumn">排序列名</param>
        /// <param name="order">升序或降序</param>
        /// <param name="global">是否查询全库还是查询当前所选数据库，若为false，则查询当前所选数据库</param>
        /// <param name="searchdqdmordqmc">查询地区代码或地区名称关键字</param>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc)
        {
          
            ObservableCollection<ModelSchoolInfo> lsSchoolInfo = new ObservableCollection<ModelSchoolInfo>();
            StringBuilder selectStrSb = new StringBuilder();
            // In the global branch all five joined tables are read from DBCodeName. Otherwise only
            // the three code tables are, and schoolinfo and regioninfo come from the current
            // database. Schools whose codes have no lookup row are not returned.
            if (global)
            {
                selectStrSb.AppendFormat(@"SELECT a.xxdm,a.xxmc, a.jgs, a.sfzdy, a.dqdm,b.dqmc,a.lsgxdm,c.lsgxmc,a.xxlbdm,d.xxlbmc,a.cxfldm,e.cxflmc, syqk  ,a.Ver  FROM {0}.schoolinfo a,{0}.regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }
            else
            {
                selectStrSb.AppendFormat(@"SELECT a.xxdm,a.xxmc, a.jgs, a.sfzdy, a.dqdm,b.dqmc,a.lsgxdm,c.lsgxmc,a.xxlbdm,d.xxlbmc,a.cxfldm,e.cxflmc, syqk ,a.Ver FROM schoolinfo a,regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> lsTmpWHEREdqdm = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    lsTmpWHEREdqdm.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                selectStrSb.AppendFormat(" and ({0}) ", string.Join(" or ", lsTmpWHEREdqdm));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                selectStrSb.AppendFormat(@" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                selectStrSb.AppendFormat(@" and a.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                selectStrSb.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                selectStrSb.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));

            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                selectStrSb.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));

            }
            // The region keyword is escaped inline here and matched against a.dqdm as a prefix or
            // the joined b.dqmc as a substring.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {
                selectStrSb.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", EscapeSqlLiteral(searchdqdmordqmc));

            }

            // Both checks run before anything is appended, so an unacceptable column or order
            // throws before the query is sent. If a column is given with an empty order, no ORDER
            // BY is added.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                selectStrSb.AppendFormat(@" ORDER BY {0} {1}", CheckSortColumn(sortColumn), CheckSortOrder(order));
            }
            // The default eight-column sort uses one direction for all columns. An empty order
            // leaves it blank, meaning ascending, and an invalid order still throws here.
            if (string.IsNullOrEmpty(sortColumn))
            {
                selectStrSb.AppendFormat(@" order by a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ", CheckSortOrder(order));

            }
            //若设置了length条数，则查询指定条数
            if (length > 0)
            {
                // index is appended as a row offset and length as a row count. A length of 0 or
                // less adds no limit and returns every match.
                selectStrSb.AppendFormat(@" limit {0},{1}", index, length);
            }


            // Each row read becomes a ModelSchoolInfo, and the reader is disposed once the loop
            // ends.
            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, selectStrSb.ToString(), null))
            {
                while (rdr.Read())
                {
                    lsSchoolInfo.Add(new ModelSchoolInfo(rdr));
                }
            }
            return lsSchoolInfo;
        }


        /// <summary>
        /// 根据查询条件获取学校datatable
        /// </summary>
        /// <param name="dqdms">区域代码数组</param>
        /// <param name="searchxxdmorxxmc">查询学校代码或是名字关键字</param>
        /// <param name="searchxxdmfirstchar">查询学校代码或名字首个字符</param>
        /// <param name="lsgxdms">隶属关系代码数组</param>
        /// <param name="xxlbdms">学校类别代码数组</param>
        /// <param name="cxfldms">城乡分类代码数组</param>
        /// <param name="index">当前页（从0开始）</param>
        /// <param name="length">查询条数</param>
        /// <param name="sortColumn">排序列名</param>
        /// <param name="order">升序或降序</param>
        /// <param name="global">是否查询全库还是查询当前所选数据库，若为false，则查询当前所选数据库</param>
        /// <returns></returns>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            // Has no region-keyword filter and no default ordering. The columns are aliased with
            // Chinese display headers.
            StringBuilder sbSql = new StringBuilder();
            if (global)
            {
                sbSql.AppendFormat(@"SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM {0}.schoolinfo a,{0}.regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }
            else
            {
                sbSql.AppendFormat(@"SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况  FROM schoolinfo a,regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }

            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> lsTmpWHEREdqdm = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    lsTmpWHEREdqdm.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlLiteral(dqdm)));
                }
                sbSql.AppendFormat(" and ({0}) ", string.Join(" or ", lsTmpWHEREdqdm));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                sbSql.AppendFormat(@" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlLiteral(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                sbSql.AppendFormat(@" and a.xxmcszm like '{0}%'", EscapeSqlLiteral(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                sbSql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                sbSql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));

            }

            if (cxfldms != null && cxfldms.Length > 0)
            {
                sbSql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));

            }


            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // The validated column is prefixed with "a." and left unbracketed, so it must name
                // a schoolinfo column.
                sbSql.AppendFormat(@" ORDER BY a.{0} {1}", CheckSortColumn(sortColumn), CheckSortOrder(order));
            }
            //若设置了length条数，则查询指定条数
            if (length > 0)
            {
                sbSql.AppendFormat(@" limit {0},{1}", index, length);
            }

           return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sbSql.ToString(), null);

           
        }


        /// <summary>
        /// 查询某个学校的详细信息
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <param name="datasetName">数据库名称</param>
        /// <param name="global">是否s包含数据库名称</param>
        /// <returns></returns>
        public ModelSchoolInfo Select(string xxdm,bool global = false, string datasetName="", string datatableName = "schoolinfo")
        {


            // Stays null when no row matches.
            ModelSchoolInfo model = null;

            string sql = string.Empty;
            // Without a datasetName, global chooses whether to prefix DBCodeName. With one, global
            // is ignored. The dataset and table names are inserted exactly as given; only xxdm is
            // escaped.
            if (string.IsNullOrEmpty(datasetName))
            {
                sql =string.Format( "SELECT * FROM {1}{2} WHERE XXDM='{0}' limit 0,1",EscapeSqlLiteral(xxdm),(global?SqlHelper.DBCodeName+".":""),datatableName);
            }
            else
            {
                sql = string.Format("SELECT * FROM {1}{2} WHERE XXDM='{0}' limit 0,1", EscapeSqlLiteral(xxdm), (datasetName+"."), datatableName);
            }

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql, null))
            {
                if (rdr.Read())
                {
                    model = new ModelSchoolInfo(rdr);
                }
            }

            return model;
        }



        /// <summary>
        /// 查询地区下学校DataTable
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectSchool(string dqdm)
        {
            // Prefix match on dqdm; a null code gives "like '%'" and matches every school. Returns
            // null rather than an empty table when there are no rows.
            string sqlString = string.Format("select * from schoolinfo where dqdm like '{0}%'", EscapeSqlLiteral(dqdm));
            System.Data.DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sqlString, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;

        }

        /// <summary>
        /// 根据where条件获取学校
        /// </summary>
        /// <param name="filer">查询条件</param>
        /// <returns></returns>
        public DataTable SelectSchoolByWhere(string filer)
        {
            // The filter string is appended verbatim after "where", so it must be a complete SQL
            // Server condition. Returns null when nothing is found.
            string sqlString = string.Format("select * from schoolinfo where  {0}", filer);
            System.Data.DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sqlString, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;

        }

        /// <summary>
        /// 查询某个学校的详细信息包括学校涉及到的代码名称 类比如是否民办 
        /// </summary>
        /// <param name="xxdm">学校代码</param>
        /// <param name="global">是否是全称模式</param>
        /// <returns></returns>
        public ModelSchoolInfo SelectDetail(string xxdm,bool global = false)
        {
            ModelSchoolInfo model = null;


            // global prefixes DBCodeName to schoolinfo and regioninfo only; the three code tables
            // always come from DBCodeName. The explicit JOINs add the region, affiliation,
            // category and urban-rural names.
            string sql =string.Format( "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {1}schoolinfo s JOIN {1}regioninfo r ON s.DQDM=r.DQDM JOIN {2}.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {2}.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {2}.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM='{0}' limit 0,1",EscapeSqlLiteral(xxdm),global?SqlHelper.DBCodeName+".":"",SqlHelper.DBCodeName);

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql, null))
            {
                if (rdr.Read())
                {
                    model = new ModelSchoolInfo(rdr);
                }
            }

            return model;
        }


        /// <summary>
        /// 获取全部学校信息
        /// </summary>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllDetail()
        {

            // Returns an empty list, never null, when the table has no rows.
            List<ModelSchoolInfo> lst = new List<ModelSchoolInfo>();

            string sql = "select * from schoolinfo ";
            System.Data.DataTable dt = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return lst;
            }
            lst = ModelSchoolInfo.DataTableToList(dt);

            return lst;
        }


        /// <summary>
        /// 将学校信息直接插入数据表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="datatableName"></param>
        /// <returns></returns>
        public bool Insert(DbTransaction trans, ModelSchoolInfo model,string datatableName, string datasetName = "")
        {
            // The trailing dot lets the dataset prefix the dbo schema. Example: "Survey" with
            // "schoolinfo" gives "insert into Survey.dbo.schoolinfo(", and an empty datasetName
            // gives "dbo.schoolinfo(".
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("insert into {0}dbo.{1}(",datasetName,datatableName);
            sbSql.Append("JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM,SchoolID");

            sbSql.Append(") values (");
            sbSql.Append("@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM,@SchoolID");

            sbSql.Append(") ");

            // The values are assigned by array position below, so the parameter order here must
            // stay in step with both the column list and the placeholder list.
            SqlParameter[] spt = { new SqlParameter("@JGS", SqlDbType.SmallInt, 3),
                new SqlParameter("@JGSSYTJ",  SqlDbType.SmallInt, 3 ),
                new SqlParameter("@SFZDY",  SqlDbType.SmallInt, 1),
                new SqlParameter("@XXLBDMSFKXG",  SqlDbType.SmallInt, 1),
                new SqlParameter("@GXSXDM",  SqlDbType.SmallInt, 2),
                new SqlParameter("@SYQK",  SqlDbType.SmallInt, 1),
                new SqlParameter("@ZXXXXDM",  SqlDbType.VarChar, 11),
                new SqlParameter("@ZXXLB",  SqlDbType.SmallInt, 1),
                new SqlParameter("@Ver",  SqlDbType.BigInt, 20),
                new SqlParameter("@Updater",  SqlDbType.VarChar, 20),
                new SqlParameter("@XXDM",  SqlDbType.VarChar, 11),
                new SqlParameter("@UpdateTime",  SqlDbType.DateTime),
                new SqlParameter("@Tel",  SqlDbType.VarChar, 13),
                new SqlParameter("@XXMC",  SqlDbType.VarChar, 150),
                new SqlParameter("@XXMCSZM",  SqlDbType.VarChar, 150),
                new SqlParameter("@DQDM",  SqlDbType.VarChar, 9),
                new SqlParameter("@DQDMAll",  SqlDbType.VarChar, 9),
                new SqlParameter("@LSGXDM",  SqlDbType.SmallInt, 2),
                new SqlParameter("@XXLBDM",  SqlDbType.SmallInt, 5),
                new SqlParameter("@CXFLDM",  SqlDbType.SmallInt, 3),
                                         new SqlParameter("@SchoolID",  SqlDbType.Int, 4)
                                     };
            spt[0].Value = model.JGS;
            spt[1].Value = model.JGSSYTJ;
            spt[2].Value = model.SFZDY;
            spt[3].Value = model.XXLBDMSFKXG;
            spt[4].Value = model.GXSXDM;
            spt[5].Value = model.SYQK;
            spt[6].Value = model.ZXXXXDM;
            spt[7].Value = model.ZXXLB;
            spt[8].Value = model.Ver;
            spt[9].Value = model.Updater;
            spt[10].Value = model.XXDM;
            spt[11].Value = model.UpdateTime;
            spt[12].Value = model.Tel;
            spt[13].Value = model.XXMC;
            spt[14].Value = model.XXMCSZM;
            spt[15].Value = model.DQDM;
            spt[16].Value = model.DQDMAll;
            spt[17].Value = model.LSGXDM;
            spt[18].Value = model.XXLBDM;
            spt[19].Value = model.CXFLDM;
            // SchoolID is the hash code of a freshly created Guid. It varies from call to call and
            // can be negative.
            spt[20].Value = Guid.NewGuid().GetHashCode();
            
            // The command joins the caller's transaction; the method returns true when at least
            // one row was inserted.
            int ret = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, sbSql.ToString(), spt);
            return ret > 0;
        }


        /// <summary>
        /// 复制学校数据到指定数据库 默认是当前数据库<b><font color="#FF0000">该方法有注入风险调用时需注意</font></b>
        /// </summary>
        /// <param name="TargetDBName">目标数据库</param>
        /// <param name="dqdm">根据地区代码复制学校数据信息</param>
        /// <param name="dwdm">根据单位代码复制单个学校<b><font color="#FF0000">该方法有注入风险调用时需注意</font></b></param>
        public void CopyInto(string TargetDBName, string dqdm,string dwdm="")
        {
            string sqlStrSet = string.Empty;
            // dwdm takes priority. With it empty, an empty dqdm or one starting with "00" copies
            // every school; otherwise only codes with that prefix are copied. With a dwdm, the
            // school with that code and rows whose ZXXXXDM equals it are copied. select * requires
            // the target table to have the same column layout.
            if (string.IsNullOrEmpty(dwdm))
            {
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    sqlStrSet = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo", TargetDBName, SqlHelper.DBCodeName);

                }
                else
                {

                    sqlStrSet = string.Format(@"insert into {0}.schoolinfo select * from {1}.schoolinfo where dqdm like '{2}%'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dqdm));
                }
            }
            else
            {
                sqlStrSet = string.Format(@"insert into {0}.schoolinfo select * from {1}.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlLiteral(dwdm));
            }
            // Runs without a transaction, and the affected-row count is not used.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlStrSet);
        }


        /// <summary>
        /// Exact dqdm match, ordered by school code. Returns an empty collection when nothing
        /// matches.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<ModelSchoolInfo> lst = new ObservableCollection<ModelSchoolInfo>();
            string sql = string.Format("select * from schoolinfo where dqdm='{0}' order by xxdm", EscapeSqlLiteral(dqdm));
            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql, null))
            {
                while (rdr.Read())
                {

                    lst.Add(new ModelSchoolInfo(rdr));
                }
            }
            return lst;
        }


    }
}
