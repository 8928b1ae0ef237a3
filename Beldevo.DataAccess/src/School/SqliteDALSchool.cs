/*
 * Reads and writes school rows in a SQLite database through SqlHelper.DataBaseHelper, joining
 * schoolinfo to the region, affiliation, category and urban-rural code tables for the list views.
 * Count and the two paged selects build the same filter through BuildWhere, which adds each value
 * to a shared parameter list so that the SQL text holds only placeholder names. Callers pair Count
 * with a paged select to drive paging. Names that come from callers, such as the sort column,
 * table and attached database, cannot be bound as parameters, so they pass through QuoteIdentifier
 * instead. Insert adds one row, and CopyInto copies rows between attached databases.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Beldevo.Model._2015;

namespace Beldevo.DataAccess.School
{
    /// <summary>
    /// 学校表数据库访问类(Sqlite). Written from the IxvoLia and Year_2017 editions' classes, with the
    /// members of this edition's IDALSchool; the queries are those of MySqlDALSchool. The one
    /// SQLite file holds the schools and the code tables, so global reads the same tables.
    /// </summary>
    public class SqliteDALSchool : IDALSchool
    {
        /// <summary>
        /// Each dot-separated part is trimmed and quoted separately, and embedded quotes are
        /// doubled, so "a.xxdm" becomes "a"."xxdm" and a bare "xxmc" becomes "xxmc".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.Join(".", name.Split('.').Select(p => "\"" + p.Trim().Replace("\"", "\"\"") + "\""));
        }

        private static string SortDirection(string order)
        {
            // Any value other than a trimmed, case-insensitive "desc", including null, gives ASC,
            // so only one of two fixed words ever reaches the SQL.
            return order != null && order.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// The region, keyword, first-letter and code filters that Count and both paged selects
        /// share, each value a parameter; "00" among the region codes means every region.
        /// </summary>
        private static string BuildWhere(List<DbParameter> parameters, string alias, string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms)
        {
            // Each filter adds one entry, and the entries are joined with " and " at the end; when
            // no filter applies the result is an empty string, which callers test through Length.
            List<string> wheres = new List<string>();
            // A "00" anywhere in the array drops the region filter entirely, even when other codes
            // are present: {"3201","00"} adds no region condition.
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> ors = new List<string>();
                for (int i = 0; i < dqdms.Length; i++)
                {
                    // This is a prefix match, so a code also matches its sub-regions. With alias
                    // "a." and {"32","3301"}, the filter is (a.dqdm like @dqdm0 || '%') or (a.dqdm
                    // like @dqdm1 || '%'), with @dqdm0 = "32".
                    ors.Add(string.Format(" ({0}dqdm like @dqdm{1} || '%') ", alias, i));
                    parameters.Add(new SQLiteParameter("@dqdm" + i, dqdms[i]));
                }
                wheres.Add(string.Format(" ({0}) ", string.Join(" or ", ors)));
            }
            // A whitespace-only search is skipped, but a non-blank one is bound untrimmed, so its
            // leading or trailing spaces take part in the match.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc.Trim().Length != 0)
            {
                // The one @search parameter is used twice, as a substring match on either the
                // school code or the school name.
                wheres.Add(string.Format(" ( {0}xxdm like '%' || @search || '%' or {0}xxmc like '%' || @search || '%' ) ", alias));
                parameters.Add(new SQLiteParameter("@search", searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar.Trim().Length != 0)
            {
                // This is a prefix match on the first-letter column.
                wheres.Add(string.Format(" {0}xxmcszm like @firstchar || '%'", alias));
                parameters.Add(new SQLiteParameter("@firstchar", searchxxdmfirstchar));
            }
            // The three code lists get parameter names derived from their own column names, so
            // their placeholders cannot collide with each other or with @dqdm, @search or
            // @firstchar within one query.
            AddIn(wheres, parameters, alias + "lsgxdm", lsgxdms);
            AddIn(wheres, parameters, alias + "xxlbdm", xxlbdms);
            AddIn(wheres, parameters, alias + "cxfldm", cxfldms);
            return string.Join(" and ", wheres);
        }

        private static void AddIn(List<string> wheres, List<DbParameter> parameters, string column, short[] codes)
        {
            // A null or empty array adds no condition, rather than producing an empty "in ()"
            // list.
            if (codes == null || codes.Length == 0)
            {
                return;
            }
            string[] names = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                // The dot of the alias becomes an underscore to keep the parameter name legal:
                // column "a.xxlbdm" with codes {1,3} gives " a.xxlbdm in (@a_xxlbdm0,@a_xxlbdm1)".
                names[i] = "@" + column.Replace(".", "_") + i;
                parameters.Add(new SQLiteParameter(names[i], codes[i]));
            }
            wheres.Add(string.Format(" {0} in ({1})", column, string.Join(",", names)));
        }

        /// <summary>
        /// 获取学校总个数
        /// </summary>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            string sql = "select count(1) from schoolinfo";
            // The alias is empty because the count reads schoolinfo alone, with no join to the
            // code tables.
            string where = BuildWhere(parameters, "", dqdms, searchxxdmorxxmc, searchxxdmfirstchar, lsgxdms, xxlbdms, cxfldms);
            // Without a join there is no region name column, so the name test runs through a
            // subquery on regioninfo. The leading " and" is added only when BuildWhere returned a
            // condition.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                where += (where.Length > 0 ? " and" : "") + " ( dqdm like @dqdmordqmc || '%' or dqdm in (select dqdm from regioninfo where dqmc like '%' || @dqdmordqmc || '%') ) ";
                parameters.Add(new SQLiteParameter("@dqdmordqmc", searchedDQDMorDQMC));
            }
            // The WHERE keyword is added only when at least one condition exists; otherwise every
            // school is counted.
            if (where.Length > 0)
            {
                sql = string.Format("{0} where {1}", sql, where);
            }
            // The scalar from count(1) is converted to int.
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, parameters.ToArray()));
        }

        /// <summary>
        /// One page of schools with their region, affiliation, category and urban-rural names;
        /// without a sort column they come in region and school code order.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc)
        {
            ObservableCollection<ModelSchoolInfo> lstSchool = new ObservableCollection<ModelSchoolInfo>();
            List<DbParameter> parameters = new List<DbParameter>();
            StringBuilder sbSql = new StringBuilder();
            // These are implicit inner joins, so a school is listed only when its region,
            // affiliation, category and urban-rural code rows all exist.
            sbSql.Append("SELECT a.*,b.dqmc,c.lsgxmc,d.xxlbmc,e.cxflmc "
                + " FROM schoolinfo a,regioninfo b, lsgxdminfo c,xxlbdminfo d,cxfldminfo e "
                + " WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm");
            // The "a." alias ties each filter to schoolinfo, since dqdm also exists in regioninfo.
            string where = BuildWhere(parameters, "a.", dqdms, searchxxdmorxxmc, searchxxdmfirstchar, lsgxdms, xxlbdms, cxfldms);
            if (where.Length > 0)
            {
                sbSql.Append(" and " + where);
            }
            if (!string.IsNullOrEmpty(searchdqdmordqmc))
            {
                // Unlike Count, the region name is matched through the joined b.dqmc column.
                sbSql.Append(" and ( a.dqdm like @dqdmordqmc || '%'  or b.dqmc like '%' || @dqdmordqmc || '%' ) ");
                parameters.Add(new SQLiteParameter("@dqdmordqmc", searchdqdmordqmc));
            }
            if (!string.IsNullOrEmpty(sortColumn))
            {
                // The caller's column goes through QuoteIdentifier, so "a.xxmc" becomes
                // "a"."xxmc". A bare name is left unqualified, so it must be unambiguous across
                // the joined tables.
                sbSql.AppendFormat(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }
            else
            {
                // With no sort column, rows are ordered by region code, then school code.
                sbSql.Append(" ORDER BY a.dqdm,a.xxdm");
            }
            // When length is 0 or less, every matching row is returned.
            if (length > 0)
            {
                // SQLite's "limit offset,count" form treats index as the number of rows to skip,
                // not as a page number. Index 20 with length 10 returns rows 21 to 30.
                sbSql.Append(" limit @index,@length");
                parameters.Add(new SQLiteParameter("@index", index));
                parameters.Add(new SQLiteParameter("@length", length));
            }
            // The using block disposes the reader once every row has been turned into a
            // ModelSchoolInfo.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sbSql.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    lstSchool.Add(new ModelSchoolInfo(reader));
                }
            }
            return lstSchool;
        }

        /// <summary>
        /// The same page as a DataTable whose column names are the Chinese headers of the lists.
        /// </summary>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            StringBuilder sbSql = new StringBuilder();
            // The aliases replace the column names, so consumers must read the columns by these
            // Chinese headers.
            sbSql.Append("SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, a.syqk as 在用情况 "
                + " FROM schoolinfo a,regioninfo b, lsgxdminfo c,xxlbdminfo d,cxfldminfo e "
                + " WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm");
            string where = BuildWhere(parameters, "a.", dqdms, searchxxdmorxxmc, searchxxdmfirstchar, lsgxdms, xxlbdms, cxfldms);
            if (where.Length > 0)
            {
                sbSql.Append(" and " + where);
            }
            // A sort is applied only when both the column and the order are given; otherwise no
            // ORDER BY is added at all.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // The column is always prefixed with "a.", so it must be a schoolinfo column name
                // and not one of the Chinese aliases: "xxmc" with "desc" gives ORDER BY a."xxmc"
                // DESC.
                sbSql.AppendFormat(" ORDER BY a.{0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }
            if (length > 0)
            {
                sbSql.Append(" limit @index,@length");
                parameters.Add(new SQLiteParameter("@index", index));
                parameters.Add(new SQLiteParameter("@length", length));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 获取学校信息: the school of this code in datatableName (of the attached datasetName
        /// when one is given); null when there is none.
        /// </summary>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string datasetName = "", string datatableName = "schoolinfo")
        {
            ModelSchoolInfo model = null;
            // When datasetName is given, the table is qualified with that attached database:
            // "target" with "schoolinfo" gives "target"."schoolinfo".
            string table = string.IsNullOrEmpty(datasetName) ? QuoteIdentifier(datatableName) : QuoteIdentifier(datasetName) + "." + QuoteIdentifier(datatableName);
            // "limit 0,1" keeps only the first matching row.
            string sql = string.Format("SELECT * FROM {0} WHERE XXDM=@XXDM limit 0,1", table);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new SQLiteParameter("@XXDM", xxdm)))
            {
                if (reader.Read())
                {
                    model = new ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// 根据学校代码查询学校详细信息, with the names of its codes; null when there is none.
        /// </summary>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            ModelSchoolInfo model = null;
            // These explicit inner joins mean that a school whose code rows are missing also
            // yields null, not a partial model.
            const string sql = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM=@XXDM limit 0,1";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new SQLiteParameter("@XXDM", xxdm)))
            {
                if (reader.Read())
                {
                    model = new ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        public List<ModelSchoolInfo> SelectAllDetail()
        {
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "select * from schoolinfo");
            // An empty result gives an empty list here, whereas SelectSchool(dqdm) and
            // SelectSchoolByWhere give null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return new List<ModelSchoolInfo>();
            }
            return ModelSchoolInfo.DataTableToList(dt);
        }

        /// <summary>
        /// 按地区代码: the schools of exactly this region, in school code order.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<ModelSchoolInfo> list = new ObservableCollection<ModelSchoolInfo>();
            // This is exact equality, unlike the prefix match of SelectSchool(dqdm), so schools of
            // sub-regions are excluded.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, "select * from schoolinfo where dqdm=@dqdm order by xxdm", new SQLiteParameter("@dqdm", dqdm)))
            {
                while (reader.Read())
                {
                    list.Add(new ModelSchoolInfo(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// The schools of a region and its sub-regions; null when there are none.
        /// </summary>
        public DataTable SelectSchool(string dqdm)
        {
            // The prefix match means "32" also returns schools whose region code is, for example,
            // "3201".
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "select * from schoolinfo where dqdm like @dqdm || '%'", new SQLiteParameter("@dqdm", dqdm));
            // Callers must check for null, not for an empty table.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// filer is the caller's WHERE text; null when no school matches.
        /// </summary>
        public DataTable SelectSchoolByWhere(string filer)
        {
            // The text is placed verbatim after "where", so it must be a complete condition on
            // schoolinfo columns.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, string.Format("select * from schoolinfo where  {0}", filer));
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 插入数据: SchoolID is left to the table. A null transaction runs the insert on its own.
        /// </summary>
        public bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // The target table is resolved as in Select, optionally qualified with an attached
            // database name.
            string table = string.IsNullOrEmpty(datasetName) ? QuoteIdentifier(datatableName) : QuoteIdentifier(datasetName) + "." + QuoteIdentifier(datatableName);
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}(", table);
            // The column list and the values list below are in the same order; SchoolID is not
            // listed, so the table assigns it.
            strSql.Append("JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");
            strSql.Append(") values (");
            strSql.Append("@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM");
            strSql.Append(") ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@JGS", model.JGS),
                new SQLiteParameter("@JGSSYTJ", model.JGSSYTJ),
                new SQLiteParameter("@SFZDY", model.SFZDY),
                new SQLiteParameter("@XXLBDMSFKXG", model.XXLBDMSFKXG),
                new SQLiteParameter("@GXSXDM", model.GXSXDM),
                new SQLiteParameter("@SYQK", model.SYQK),
                new SQLiteParameter("@ZXXXXDM", model.ZXXXXDM),
                new SQLiteParameter("@ZXXLB", model.ZXXLB),
                new SQLiteParameter("@Ver", model.Ver),
                new SQLiteParameter("@Updater", model.Updater),
                new SQLiteParameter("@XXDM", model.XXDM),
                new SQLiteParameter("@UpdateTime", model.UpdateTime),
                new SQLiteParameter("@Tel", model.Tel),
                new SQLiteParameter("@XXMC", model.XXMC),
                new SQLiteParameter("@XXMCSZM", model.XXMCSZM),
                new SQLiteParameter("@DQDM", model.DQDM),
                new SQLiteParameter("@DQDMAll", model.DQDMAll),
                new SQLiteParameter("@LSGXDM", model.LSGXDM),
                new SQLiteParameter("@XXLBDM", model.XXLBDM),
                new SQLiteParameter("@CXFLDM", model.CXFLDM) };
            // With a null transaction the insert runs on its own connection call.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters) > 0;
            }
            // With a transaction, the insert joins the caller's transaction, and the caller
            // decides whether to commit or roll back.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 复制到目标数据库 (an attached database): the school dwdm with its sub-schools when one is
        /// given, else the schools of the region ("00" or none: all), read from DBCodeName as
        /// SqliteDALRegion.CopyInto reads the regions.
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            // "select *" copies whole rows, so the target schoolinfo must have the same columns,
            // in the same order, as the schoolinfo of the DBCodeName database.
            string sql = string.Format("insert into {0}.schoolinfo select * from {1}.schoolinfo", QuoteIdentifier(TargetDBName), QuoteIdentifier(SqlHelper.DBCodeName));
            List<DbParameter> parameters = new List<DbParameter>();
            // When dwdm is given, dqdm is ignored.
            if (!string.IsNullOrEmpty(dwdm))
            {
                // This copies the school itself plus every row whose ZXXXXDM names it.
                sql += " where xxdm = @dwdm or ZXXXXDM=@dwdm";
                parameters.Add(new SQLiteParameter("@dwdm", dwdm));
            }
            else if (!string.IsNullOrEmpty(dqdm) && !dqdm.StartsWith("00"))
            {
                // Any dqdm that begins with "00", not only "00" itself, falls through to copying
                // every school, as does an empty dqdm.
                sql += " where dqdm like @dqdm || '%'";
                parameters.Add(new SQLiteParameter("@dqdm", dqdm));
            }
            // The affected row count is discarded, so copying nothing is not reported.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
        }
    }
}
