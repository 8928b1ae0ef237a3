/*
 * Runs school lookups, counts, inserts and copies against MySQL by building SQL text and passing
 * it to SqlHelper.DataBaseHelper. Count, both SelectSchool overloads and SelectSchoolDataTable
 * build their WHERE clauses from the same region, keyword, first-letter and code-array filters, so
 * a paged list and its total agree. The global flag decides whether schoolinfo and regioninfo are
 * read from the SqlHelper.DBCodeName database or from the current one. The lsgxdminfo, xxlbdminfo
 * and cxfldminfo lookup tables are always read from DBCodeName. Text values are escaped with
 * Escape, names pass through QuoteIdentifier, and sort directions pass through SortDirection
 * before they are concatenated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Model._2015;
using Beldevo.DataAccess;
using System.Data.Common;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.ObjectModel;

namespace Beldevo.DataAccess.School {
    public class MySqlDALSchool : IDALSchool {
        /// <summary>
        /// Returns null for null; otherwise returns MySqlHelper.EscapeString's output, which
        /// callers paste between single quotes in the SQL text.
        /// </summary>
        private static string Escape(string value) {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Splits on dots, trims each part, doubles any backtick inside it and wraps it in
        /// backticks, then rejoins with dots. Example: "db.school`x" gives `db`.`school``x`.
        /// Returns null for null.
        /// </summary>
        private static string QuoteIdentifier(string name) {
            if (name == null) {
                return null;
            }
            return string.Join(".", name.Split('.').Select(p => "`" + p.Trim().Replace("`", "``") + "`"));
        }

        /// <summary>
        /// Trims the input and accepts "asc" or "desc" in any case. Example: " DESC " gives "DESC"
        /// and "up" gives "". An empty result leaves MySQL's default ascending order in place. Null
        /// stays null, and string.Format renders null as empty text.
        /// </summary>
        private static string SortDirection(string order) {
            if (order == null) {
                return null;
            }
            string t = order.Trim();
            if (t.Equals("asc", StringComparison.OrdinalIgnoreCase) || t.Equals("desc", StringComparison.OrdinalIgnoreCase)) {
                return t;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取学校总个数
        /// </summary>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null) {
            string sql = string.Empty;
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            // When global is true, the count is taken from the DBCodeName database rather than the
            // current one. The count query has no joins with the lookup tables.
            if (global) {
                sql = "select count(1) from " + SqlHelper.DBCodeName + ".schoolinfo";
            } else {
                sql = "select count(1) from schoolinfo";
            }

            List<string> strWheres = new List<string>();
            // Contains checks for an exact "00" element, so any "00" in the array removes the
            // region filter entirely. Each other code becomes a prefix match, and the matches are
            // OR'ed. Example: {"11","1201"} gives (dqdm like '11%') or (dqdm like '1201%').
            if(dqdms!=null&&dqdms.Length>0&&!dqdms.Contains("00")) {
                List<string> where = new List<string>();
                foreach(var d in dqdms) {
                    where.Add(string.Format(" (dqdm like '{0}%') ",Escape(d)));
                }
                strWheres.Add(string.Format(" ({0}) ", string.Join(" or ", where)));
            }

            // Null, empty or whitespace-only keywords add no condition. Otherwise the keyword is
            // matched as a substring of either the school code or the school name.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0) {
                strWheres.Add(string.Format(" ( xxdm like '%{0}%' or xxmc like '%{0}%' ) ",Escape(searchxxdmorxxmc)));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0) {
                strWheres.Add(string.Format(" xxmcszm like '{0}%'",Escape(searchxxdmfirstchar)));
            }
            // Short values are joined as bare numbers without quotes, for example {1,3} gives
            // "lsgxdm in (1,3)". An empty array adds no condition.
            if(lsgxdms!=null&&lsgxdms.Length>0) {
                strWheres.Add(string.Format(" lsgxdm in ({0})",String.Join<short>(",",lsgxdms)));
            }
            if(xxlbdms!=null&&xxlbdms.Length>0) {
                strWheres.Add(string.Format(" xxlbdm in ({0})",String.Join<short>(",",xxlbdms)));
            }
            if(cxfldms!=null&&cxfldms.Length>0) {
                strWheres.Add(string.Format(" cxfldm in ({0})",String.Join<short>(",",cxfldms)));
            }
            // This is the only filter sent as bound parameters. It matches schools whose dqdm
            // starts with the text, or whose region name in regioninfo contains it. With global
            // set, regioninfo is read from DBCodeName.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC)) {
                strWheres.Add(string.Format(" ( dqdm like ?searchdqdm or dqdm in (select dqdm from {0}regioninfo where dqmc like ?searchdqmc) ) ", global ? SqlHelper.DBCodeName + "." : ""));
                parameters.Add(new MySqlParameter("?searchdqdm", searchedDQDMorDQMC + "%"));
                parameters.Add(new MySqlParameter("?searchdqmc", "%" + searchedDQDMorDQMC + "%"));
            }
            // Collected conditions are joined with "and". With none collected, every row of the
            // table is counted.
            if(strWheres.Count>0) {
                sql = string.Format("{0} where {1}",sql,string.Join(" and ",strWheres));
            }
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, parameters.ToArray()));
        }

        /// <summary>
        /// The base query joins five tables through equality conditions in the WHERE clause, so
        /// every later filter is appended with " and". Only schools whose region and three codes
        /// all find a row in the lookup tables are returned.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, String sortColumn, String order,
            bool global, string searchdqdmordqmc) {
            ObservableCollection<ModelSchoolInfo> map = new ObservableCollection<ModelSchoolInfo>();
            StringBuilder str = new StringBuilder();

            // In the global branch all five tables come from DBCodeName. In the other branch,
            // schoolinfo and regioninfo come from the current database while the three code tables
            // still come from DBCodeName.
            if (global) {
                str.AppendFormat("SELECT a.xxdm,a.xxmc, a.jgs, a.sfzdy, a.dqdm,b.dqmc,a.lsgxdm,c.lsgxmc,a.xxlbdm,d.xxlbmc,a.cxfldm,e.cxflmc, syqk  ,a.Ver "
                    + " FROM {0}.schoolinfo a,{0}.regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e "
                    + " WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            } else {
                str.AppendFormat("SELECT a.xxdm,a.xxmc, a.jgs, a.sfzdy, a.dqdm,b.dqmc,a.lsgxdm,c.lsgxmc,a.xxlbdm,d.xxlbmc,a.cxfldm,e.cxflmc, syqk ,a.Ver "
                    + " FROM schoolinfo a,regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e "
                    + " WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }

            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00")) {
                List<string> strWheres = new List<string>();
                foreach(var d in dqdms) {
                    strWheres.Add(string.Format(" (a.dqdm like '{0}%') ",Escape(d)));
                }
                str.AppendFormat(" and ({0}) ",string.Join(" or ",strWheres));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0) {
                str.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", Escape(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0) {
                str.AppendFormat(" and a.xxmcszm like '{0}%'", Escape(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0) {
                str.AppendFormat(" and a.lsgxdm in ({0})",String.Join<short>(",",lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0) {
                str.AppendFormat(" and a.xxlbdm in ({0})",String.Join<short>(",",xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0) {
                str.AppendFormat(" and a.cxfldm in ({0})",String.Join<short>(",",cxfldms));
            }
            // Unlike Count, the region keyword here is escaped into the text and matched against
            // the joined b.dqmc column instead of going through a subquery.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0) {
                str.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ",Escape(searchdqdmordqmc));
            }

            // An explicit sort needs both a column and an order. The column is quoted part by
            // part, so "a.xxdm" becomes `a`.`xxdm`. If sortColumn is set but order is empty,
            // neither branch adds an ORDER BY.
            if (!String.IsNullOrEmpty(sortColumn) && !String.IsNullOrEmpty(order)) {
                str.AppendFormat(" ORDER BY {0} {1}",QuoteIdentifier(sortColumn),SortDirection(order));
            }
            // With no column given, the result is sorted by eight columns, all in the same
            // direction. A null or unrecognised order leaves that direction blank, which means
            // ascending.
            if(string.IsNullOrEmpty(sortColumn)) {
                str.AppendFormat(" order by a.dqdm {0},b.dqmc {0},a.xxdm {0},a.xxmc {0},a.ver {0},a.syqk {0},a.lsgxdm {0},a.xxlbdm {0} ",SortDirection(order));
            }
            // The first number is a row offset, not a page number. Example: index 20 with length
            // 10 returns rows 21 to 30. A length of 0 or less returns every matching row.
            if (length > 0) {
                str.AppendFormat(" limit {0},{1}",index,length);
            }

            // The reader is disposed when the block ends. Each row is turned into a
            // ModelSchoolInfo through that type's reader constructor.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,str.ToString(), null)) {
                while (reader.Read()) {
                    map.Add(new ModelSchoolInfo(reader));
                }
            }

            return map;
        }

        /// <summary>
        /// Uses the same filters as SelectSchool but has no region-keyword parameter. Its columns
        /// carry Chinese header aliases for display, and there is no default ordering when no sort
        /// column is given.
        /// </summary>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, String sortColumn, String order, bool global) {

            StringBuilder sql = new StringBuilder();

            if (global) {
                sql.AppendFormat("SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 "
                    + "FROM {0}.schoolinfo a,{0}.regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e "
                    + "WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            } else {
                sql.AppendFormat("SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 "
                    + " FROM schoolinfo a,regioninfo b, {0}.lsgxdminfo c,{0}.xxlbdminfo d,{0}.cxfldminfo e "
                    + "WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm", SqlHelper.DBCodeName);
            }

            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00")) {
                List<string> strWheres = new List<string>();
                foreach(var d in dqdms) {
                    strWheres.Add(string.Format(" (a.dqdm like '{0}%') ",Escape(d)));
                }
                sql.AppendFormat(" and ({0}) ",string.Join(" or ",strWheres));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0) {
                sql.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", Escape(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0) {
                sql.AppendFormat(" and a.xxmcszm like '{0}%'", Escape(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0) {
                sql.AppendFormat(" and a.lsgxdm in ({0})", String.Join<short>(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0) {
                sql.AppendFormat(" and a.xxlbdm in ({0})", String.Join<short>(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0) {
                sql.AppendFormat(" and a.cxfldm in ({0})", String.Join<short>(",", cxfldms));
            }


            if (!String.IsNullOrEmpty(sortColumn) && !String.IsNullOrEmpty(order)) {
                // The column is always prefixed with "a.", so "xxdm" becomes a.`xxdm`. sortColumn
                // must therefore name a schoolinfo column and not a joined one.
                sql.AppendFormat(" ORDER BY a.{0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }
            if (length > 0) {
                sql.AppendFormat(" limit {0},{1}", index, length);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql.ToString(), null);
        }

        /// <summary>
        /// 获取学校信息
        /// </summary>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo") {
            // Stays null when no row matches, so callers get null rather than an empty model.
            ModelSchoolInfo model = null;

            string sql = string.Empty;
            // Without a datasetName, global chooses between DBCodeName and the current database.
            // With a datasetName, global is ignored and that database name is quoted instead. The
            // table name is quoted in both cases.
            if (string.IsNullOrEmpty(datasetName)) {
                sql = string.Format("SELECT * FROM {1}{2} WHERE XXDM='{0}' limit 0,1",Escape(xxdm),global ? SqlHelper.DBCodeName + "." : "", QuoteIdentifier(datatableName));
            } else {
                sql = string.Format("SELECT * FROM {1}{2} WHERE XXDM='{0}' limit 0,1",Escape(xxdm),QuoteIdentifier(datasetName) + ".",QuoteIdentifier(datatableName));
            }
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,sql,null)) {
                if (reader.Read()) {
                    model = new ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// Matches codes by prefix. A null dqdm is rendered as empty text, which gives "like '%'"
        /// and matches every school. Returns null, not an empty table, when nothing matches.
        /// </summary>
        public DataTable SelectSchool(string dqdm) {
            string sql = string.Format("select * from schoolinfo where dqdm like '{0}%'",Escape(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0) {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// The filer text is placed verbatim after "where", so the caller must supply a complete
        /// condition in MySQL syntax. Returns null when no rows come back.
        /// </summary>
        public DataTable SelectSchoolByWhere(string filer)
        {
            string sql = string.Format("select * from schoolinfo where  {0}", filer);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 根据学校代码查询学校详细信息
        /// </summary>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false) {
            // Adds the region, affiliation, category and urban-rural names through explicit JOINs.
            // global moves only schoolinfo and regioninfo to DBCodeName. Returns null when the
            // code is not found.
            ModelSchoolInfo model = null;
            string sql = string.Format("SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {1}schoolinfo s JOIN {1}regioninfo r ON s.DQDM=r.DQDM JOIN {2}.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {2}.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {2}.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM='{0}' limit 0,1", Escape(xxdm),global?SqlHelper.DBCodeName + ".":"",SqlHelper.DBCodeName);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,sql,null)) {
                if (reader.Read()) {
                    model = new ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// Unlike SelectSchool(dqdm), this returns an empty list rather than null when the table is
        /// empty.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllDetail() {
            List<ModelSchoolInfo> listInfo = new List<ModelSchoolInfo>();

            string sql = "select * from schoolinfo ";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0) {
                return listInfo;
            }
            listInfo = ModelSchoolInfo.DataTableToList(dt);
            return listInfo;
        }

        /// <summary>
        /// A non-empty datasetName is quoted and followed by a dot so it prefixes the quoted table
        /// name. The statement runs on the caller's transaction, and the method returns true when
        /// at least one row was inserted.
        /// </summary>
        public bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "") {
            if (!string.IsNullOrEmpty(datasetName)) {
                datasetName = QuoteIdentifier(datasetName) + ".";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}{1}(",datasetName,QuoteIdentifier(datatableName));
            strSql.Append("JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");
            strSql.Append(") values (");
            strSql.Append("?JGS,?JGSSYTJ,?SFZDY,?XXLBDMSFKXG,?GXSXDM,?SYQK,?ZXXXXDM,?ZXXLB,?Ver,?Updater,?XXDM,?UpdateTime,?Tel,?XXMC,?XXMCSZM,?DQDM,?DQDMAll,?LSGXDM,?XXLBDM,?CXFLDM");
            strSql.Append(") ");

            // The parameter names match the twenty placeholders in the values list. The sizes
            // mirror the column widths, and each value comes straight from the model.
            MySqlParameter[] parameters = {
					new MySqlParameter("?JGS", MySqlDbType.Int16,3){
						Value = model.JGS},
					new MySqlParameter("?JGSSYTJ", MySqlDbType.Int16,3){
						Value = model.JGSSYTJ},
					new MySqlParameter("?SFZDY", MySqlDbType.Int16,1){
						Value = model.SFZDY},
					new MySqlParameter("?XXLBDMSFKXG", MySqlDbType.Int16,1){
						Value = model.XXLBDMSFKXG},
					new MySqlParameter("?GXSXDM", MySqlDbType.Int16,2){
						Value = model.GXSXDM},
					new MySqlParameter("?SYQK", MySqlDbType.Int16,1){
						Value = model.SYQK},
					new MySqlParameter("?ZXXXXDM", MySqlDbType.VarChar,11){
						Value = model.ZXXXXDM},
					new MySqlParameter("?ZXXLB", MySqlDbType.Int16,1){
						Value = model.ZXXLB},
					new MySqlParameter("?Ver", MySqlDbType.Int64,20){
						Value = model.Ver},
					new MySqlParameter("?Updater", MySqlDbType.VarChar,20){
						Value = model.Updater},
					new MySqlParameter("?XXDM", MySqlDbType.VarChar,11){
						Value = model.XXDM},
					new MySqlParameter("?UpdateTime", MySqlDbType.DateTime){
						Value = model.UpdateTime},
					new MySqlParameter("?Tel", MySqlDbType.VarChar,13){
						Value = model.Tel},
					new MySqlParameter("?XXMC", MySqlDbType.VarChar,150){
						Value = model.XXMC},
					new MySqlParameter("?XXMCSZM", MySqlDbType.VarChar,150){
						Value = model.XXMCSZM},
					new MySqlParameter("?DQDM", MySqlDbType.VarChar,9){
						Value = model.DQDM},
					new MySqlParameter("?DQDMAll", MySqlDbType.VarChar,9){
						Value = model.DQDMAll},
					new MySqlParameter("?LSGXDM", MySqlDbType.Int16,2){
						Value = model.LSGXDM},
					new MySqlParameter("?XXLBDM", MySqlDbType.Int16,5){
						Value = model.XXLBDM},
					new MySqlParameter("?CXFLDM", MySqlDbType.Int16,3){
						Value = model.CXFLDM}};
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
            return rows > 0;

        }

        /// <summary>
        /// 将学校地区与代办学校信息拷贝到目标数据库
        /// 如果代办学校不为空，则拷贝该代办学校
        /// 如果代办学校为空，则拷贝该地区及下属地区所有学校
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "") {
            // dwdm takes priority over dqdm. An empty dqdm, or one starting with "00", copies
            // every school. Otherwise only codes with that prefix are copied; for example "3201"
            // copies dqdm like '3201%'. Because the copy uses select *, the target schoolinfo must
            // have the same column layout as the source.
            string sql = string.Empty;
            if (string.IsNullOrEmpty(dwdm)) {
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00"))) {
                    sql = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo",QuoteIdentifier(TargetDBName),SqlHelper.DBCodeName);
                } else {
                    sql = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo where dqdm like '{2}%'",QuoteIdentifier(TargetDBName),SqlHelper.DBCodeName,Escape(dqdm));
                }
            } else {
                // With a dwdm, the copy takes the school whose own code equals it plus any rows
                // whose ZXXXXDM equals it.
                sql = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo where xxdm = '{2}' or ZXXXXDM='{2}'",QuoteIdentifier(TargetDBName),SqlHelper.DBCodeName,Escape(dwdm));
            }
            // Uses the single-argument overload with no transaction, and the affected-row count is
            // discarded.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Matches dqdm exactly instead of by prefix and orders the rows by school code. Returns an
        /// empty collection when nothing matches.
        /// </summary>
        public ObservableCollection<Beldevo.Model._2015.ModelSchoolInfo> SelectEqual(string dqdm) {
            ObservableCollection<Beldevo.Model._2015.ModelSchoolInfo> map = new ObservableCollection<Beldevo.Model._2015.ModelSchoolInfo>();
            StringBuilder str = new StringBuilder();
            str.AppendFormat("select * from schoolinfo where dqdm='{0}' order by xxdm", Escape(dqdm));

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, str.ToString(), null)) {
                while (reader.Read()) {
                    map.Add(new ModelSchoolInfo(reader));
                }
            }

            return map;
        }
    }
}
