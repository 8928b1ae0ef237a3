/*
 * Builds SQL text for queries on the SQLite school table (schoolinfo) and its lookup tables
 * (regioninfo, lsgxdminfo, xxlbdminfo, cxfldminfo), runs it through SqlHelper.DataBaseHelper, and
 * returns the rows as ModelSchoolInfo objects, collections or DataTables. The filtering methods
 * share one scheme. Region codes match as prefixes, and an array that contains "00" drops the
 * region filter. Text searches use LIKE, short code arrays become numeric IN lists, and all
 * conditions are combined with AND. Some methods bind values as SQLiteParameter; others place
 * strings inline after EscapeSqlValue doubles their single quotes. Insert writes one model row,
 * and the two CopyInto overloads bulk-copy rows into a table in another database named by the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.ObjectModel;
using IxvoLia.Model;

using System.Xml.Linq;

namespace IxvoLia.DataAccess.School
{
    /// <summary>
    /// 学校表数据库访问类
    /// </summary>
    public class SqliteDALSchool : IDALSchool
    {
        #region IDALSchool 成员
        /// <summary>
        /// 学校总数
        /// </summary>
        /// <param name="dqdms">地区代码参数</param>
        /// <param name="searchxxdmorxxmc">机构代码或名称查询</param>
        /// <param name="searchxxdmfirstchar">机构名称首字</param>
        /// <param name="lsgxdms">隶属关系参数</param>
        /// <param name="xxlbdms">学校类别参数</param>
        /// <param name="cxfldms">承学分类参数</param>
        /// <param name="global">是否全局范围统计</param>
        /// <returns></returns>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global, string searchedDQDMorDQMC = null)
        {
            string strSql = string.Empty;
            // When global is true, only schoolinfo gets the SqlHelper.DBMainName database prefix;
            // regioninfo is unprefixed in both branches.
            if (global)
            {
                strSql = "select count(1) from " + SqlHelper.DBMainName + ".schoolinfo s join regioninfo r on s.dqdm=r.dqdm ";
            }
            else
            {
                strSql = "select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm ";
            }
            // Conditions are collected here and joined with " and " at the end, so if no filter
            // applies, every joined row is counted.
            List<string> lstWhere = new List<string>();

            //管理权限范围。
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                // Each region code becomes a prefix match, and the matches are ORed together; for
                // example, {"3301","3302"} yields ( (s.dqdm like '3301%') or (s.dqdm like '3302%')
                // ). A "00" anywhere in the array skips this block entirely.
                List<string> lst = new List<string>();
                foreach (string item in dqdms)
                {
                    lst.Add(string.Format(" (s.dqdm like '{0}%') ", EscapeSqlValue(item)));
                }
                lstWhere.Add(string.Format(" ({0}) ", string.Join(" or ", lst)));
            }
          
            //机构代码或名称
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                // The same escaped text is searched as a substring of both the school code and the
                // school name, so a match on either counts.
                lstWhere.Add(string.Format(" ( s.xxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", EscapeSqlValue(searchxxdmorxxmc)));
            }
            //机构首字母
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                // A prefix match on the name-initials column xxmcszm.
                lstWhere.Add(string.Format(" s.xxmcszm like '{0}%'", EscapeSqlValue(searchxxdmfirstchar)));
            }

            //如果是全局查询，可查询的单位不限于本省范围，当前地区范围，而是以查询的单位所属地区代码。
            //否则，只能查询管理范围的单位
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                // This matches either a prefix of the school's region code or a substring of the
                // joined region name r.dqmc. When both filters are given, it is ANDed with the
                // region-range filter above rather than replacing it.
                lstWhere.Add(string.Format(" ( s.dqdm like '{0}%' or r.dqmc like '%{0}%' ) ", EscapeSqlValue(searchedDQDMorDQMC)));      
            }

            if (lsgxdms != null && lsgxdms.Length != 0)
            {
                // The short values are written directly into the SQL as numbers; for example,
                // {1,3} yields " s.lsgxdm in (1,3)". This applies the same way to the two filters
                // below.
                lstWhere.Add(string.Format( " s.lsgxdm in ({0})",string.Join(",",lsgxdms)));
            }

            if (xxlbdms != null && xxlbdms.Length != 0)
            {
                lstWhere.Add(string.Format(" s.xxlbdm in ({0})", string.Join(",", xxlbdms)));
            }

            if (cxfldms != null && cxfldms.Length != 0)
            {
                lstWhere.Add(string.Format(" s.cxfldm in ({0})", string.Join(",", cxfldms)));
            }

            if (lstWhere.Count > 0)
            {
                // Appends the WHERE clause only when at least one condition was collected, because
                // an empty "where" would be invalid SQL.
                strSql = string.Format("{0} where {1}", strSql, string.Join(" and ", lstWhere));
            }

            // The count(1) result is read as a single scalar and converted to int by the helper.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
        }
        /// <summary>
        /// The MySQL query of SelectSchoolDataTable on the SQLite tables (one database, no code database prefix).
        /// </summary>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            // Unlike Count, this method binds every string filter as a SQLiteParameter; only the
            // numeric IN lists and the sort and limit clauses are inlined.
            List<DbParameter> parameters = new List<DbParameter>();
            StringBuilder sql = new StringBuilder();
            // The Chinese aliases become the column names of the returned DataTable. The lookup
            // tables are inner-joined through the WHERE clause, so a school whose code has no row
            // in any one lookup table is left out.
            sql.Append(@"SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM schoolinfo a,regioninfo b, lsgxdminfo c,xxlbdminfo d,cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm");
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    // Parameter names are numbered from the current list size, giving @dqdm0,
                    // @dqdm1 and so on. They stay unique because this loop runs before any other
                    // parameter is added.
                    string name = "@dqdm" + parameters.Count;
                    lst.Add(string.Format(" (a.dqdm like {0}) ", name));
                    // The % wildcard is appended to the bound value, not to the SQL, so the value
                    // is matched as a prefix.
                    parameters.Add(new SQLiteParameter(name, dqdm + "%"));
                }
                sql.AppendFormat(" and ({0}) ", string.Join(" or ", lst));
            }
            if (searchxxdmorxxmc != null && searchxxdmorxxmc.Trim().Length != 0)
            {
                // One named parameter serves both LIKE comparisons; its value is wrapped in % on
                // both sides for a substring match.
                sql.Append(" and ( a.xxdm like @searchxxdmorxxmc or a.xxmc like @searchxxdmorxxmc ) ");
                parameters.Add(new SQLiteParameter("@searchxxdmorxxmc", "%" + searchxxdmorxxmc + "%"));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar.Trim().Length != 0)
            {
                sql.Append(" and a.xxmcszm like @searchxxdmfirstchar");
                parameters.Add(new SQLiteParameter("@searchxxdmfirstchar", searchxxdmfirstchar + "%"));
            }
            if (lsgxdms != null && lsgxdms.Length != 0)
                sql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            if (xxlbdms != null && xxlbdms.Length != 0)
                sql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            if (cxfldms != null && cxfldms.Length != 0)
                sql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            // The sort column is used only if it looks like a plain identifier; otherwise no ORDER
            // BY is added. It is always qualified with "a.", so it must be a schoolinfo column.
            // Any order other than "DESC" (case-insensitive) sorts ascending.
            if (!string.IsNullOrEmpty(sortColumn) && System.Text.RegularExpressions.Regex.IsMatch(sortColumn, "^[A-Za-z_][A-Za-z0-9_]*$"))
                sql.AppendFormat(" ORDER BY a.{0} {1}", sortColumn, string.Equals(order, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC");
            // SQLite reads "limit offset,count"; for example, index 20 and length 10 returns rows
            // 21 to 30. A length of zero or less returns every matching row.
            if (length > 0)
                sql.AppendFormat(" limit {0},{1}", index, length);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// Same filters and joins as SelectSchoolDataTable, but the string values are inlined after
        /// EscapeSqlValue, and each row is mapped into a ModelSchoolInfo.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global, string searchdqdmordqmc)
        {
            ObservableCollection<ModelSchoolInfo> lstSchool = new ObservableCollection<ModelSchoolInfo>();

            StringBuilder sbSql = new StringBuilder();
            // a.* keeps the original schoolinfo column names and adds the four lookup names, so
            // the ModelSchoolInfo reader constructor sees both.
            sbSql.Append(
@"SELECT a.*,b.dqmc,c.lsgxmc,d.xxlbmc,e.cxflmc FROM schoolinfo a,regioninfo b, lsgxdminfo c,xxlbdminfo d,cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm");

            //管理范围
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (string item in dqdms)
                {
                    lst.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSqlValue(item)));
                }
                sbSql.AppendFormat(" and ({0}) ", string.Join(" or ", lst));
            }

            //学校代码或机构名称
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length != 0)
            {
                sbSql.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSqlValue(searchxxdmorxxmc));
            }

            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length != 0)
            {
                sbSql.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSqlValue(searchxxdmfirstchar));
            }

            if (lsgxdms != null && lsgxdms.Length != 0)//隶属关系
                sbSql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));

            if (xxlbdms != null && xxlbdms.Length != 0)//学校类别
                sbSql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));

            if (cxfldms != null && cxfldms.Length != 0)//承学类别
                sbSql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));

            // Only an empty or null value is skipped here; unlike the searches above, the text is
            // not trimmed, so a non-empty string of spaces still adds the condition.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
                sbSql.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", EscapeSqlValue(searchdqdmordqmc));

            //排序
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // Sorting needs both a column and an order. Any order other than "desc" (ignoring
                // case and surrounding spaces) becomes ASC.
                string direction = string.Equals(order.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                // The column is quoted as an identifier, not prefixed, so callers may pass an
                // alias-qualified name such as "b.dqmc".
                sbSql.AppendFormat(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), direction);
            }

            if (length > 0)
                sbSql.AppendFormat(" limit {0},{1}", index, length);

            // The reader is disposed when the block ends, after every row has been copied into the
            // collection.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sbSql.ToString()))
            {
                while (reader.Read())
                {
                    lstSchool.Add(new ModelSchoolInfo(reader));
                }
            }
            return lstSchool;
        }

        /// <summary>
        /// Only xxdm affects the query; the lookup is an exact match on the school code. Null is
        /// returned when no row exists.
        /// </summary>
        public ModelSchoolInfo Select(string xxdm, bool global = false, string databaseName = "", string datatableName="schoolinfo")
        {
            ModelSchoolInfo schoolInfo = null;
            // SQLite accepts backtick-quoted identifiers, so this text runs unchanged.
            string strSql = "SELECT * FROM `schoolinfo` WHERE `XXDM`=@XXDM";
            DbParameter[] parameters = { new SQLiteParameter("@XXDM", xxdm) };
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                if (reader.Read())
                {
                    schoolInfo = new ModelSchoolInfo(reader);
                }
            }
            return schoolInfo;
        }
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<ModelSchoolInfo> lists = new ObservableCollection<ModelSchoolInfo>();
            // Unlike the prefix searches, this is an exact region-code match, ordered by school
            // code.
            string strSql = "SELECT * FROM schoolinfo WHERE DQDM=@dqdm ORDER BY XXDM";
            DbParameter[] parameters = { new SQLiteParameter("@dqdm", dqdm) };
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                while (reader.Read())
                {
                    lists.Add(new ModelSchoolInfo(reader));
                }
            }
            return lists;
        }
        public DataTable SelectSchool(string dqdm)
        {
            string strSql = "select * from schoolinfo where dqdm like @dqdm";
            // A prefix match; for example, "3301" matches every region code that starts with 3301.
            DbParameter[] parameters = { new SQLiteParameter("@dqdm", dqdm + "%") };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, parameters);
            // Callers receive null rather than an empty table when nothing matches, so they must
            // check for null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }
        public DataTable SelectSchoolByWhere(string filer)
        {
            // filer is placed verbatim after WHERE and must be a complete SQL condition; null is
            // returned when no rows match.
            string strSql = string.Format("select * from schoolinfo where  {0}", filer);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 获取详细信息
        /// </summary>
        /// <param name="xxdm"></param>
        /// <returns></returns>
        public ModelSchoolInfo SelectDetail(string xxdm, bool global=false)
        {
            ModelSchoolInfo schoolInfo = null;
            // The inner joins mean that a school missing from any lookup table yields null, just
            // as a missing code does.
            string strSql =
@"SELECT s.*,r.`DQMC`,ls.`LSGXMC`,lb.`XXLBMC`,cx.`CXFLMC` FROM `schoolinfo` s JOIN `regioninfo` r ON s.`DQDM`=r.`DQDM` JOIN `lsgxdminfo` ls ON s.`LSGXDM`=ls.`LSGXDM` JOIN `xxlbdminfo` lb ON s.`XXLBDM`=lb.`XXLBDM` JOIN `cxfldminfo` cx ON s.`CXFLDM`=cx.`CXFLDM` WHERE s.`XXDM`=@XXDM";
            DbParameter[] parameters = { new SQLiteParameter("@XXDM", xxdm) };
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                if (reader.Read())
                {
                    schoolInfo = new ModelSchoolInfo(reader);
                }
            }
            return schoolInfo;
        }

        /// <summary>
        /// 根据地区代码获取所有学校信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            List<ModelSchoolInfo> list = new List<ModelSchoolInfo>();

            string strSql = "select * from schoolinfo ";
            DbParameter[] parameters = null;
            // "00", or a code shorter than two characters, loads every school. A null dqdm passes
            // the first test and then throws on Length.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                strSql = string.Format("{0} WHERE DQDM LIKE @dqdm   ", strSql);
                parameters = new DbParameter[] { new SQLiteParameter("@dqdm", dqdm + "%") };
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                // Returns an empty list, never null, when there are no rows.
                return list;
            }
            list = ModelSchoolInfo.DataTableToList(dt);
            return list;
        }

        /// <summary>
        /// 根据学校代码获取所有合并的学校信息
        /// </summary>
        /// <param name="xxdm"></param>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {
            List<ModelSchoolInfo> list = new List<ModelSchoolInfo>();

            // Finds schools whose ZXXXXDM points at the given code, excluding the school's own
            // row.
            string strSql = @"SELECT * FROM schoolinfo WHERE ZXXXXDM=@XXDM AND  XXDM<>@XXDM";
            DbParameter[] parameters = { new SQLiteParameter("@XXDM", xxdm) };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            list = ModelSchoolInfo.DataTableToList(dt);
            return list;
        }

        /// <summary>
        /// 根据学校代码集合查询具体的信息
        /// </summary>
        /// <param name="xxdms"></param>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            ObservableCollection<ModelSchoolInfo> lstSchool = new ObservableCollection<ModelSchoolInfo>();

            StringBuilder strSql = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();

            // An empty array returns before any SQL is built, since the loop below would otherwise
            // leave a bare "where ". A null array throws here.
            if (xxdms.Length == 0)
            {
                return lstSchool;
            }
            strSql.Append("select * from schoolinfo where ");

            // Three codes yield ( xxdm=@xxdm0 or xxdm=@xxdm1 or xxdm=@xxdm2 ), with each code
            // bound by position.
            for (int i = 0; i < xxdms.Length; i++)
            {
                if (i == 0)
                {
                    strSql.AppendFormat(" ( xxdm=@xxdm{0} ", i);
                }
                else
                {
                    strSql.AppendFormat(" or xxdm=@xxdm{0} ", i);
                }
                parameters.Add(new SQLiteParameter("@xxdm" + i, xxdms[i]));
            }

            strSql.Append(")");

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    lstSchool.Add(new ModelSchoolInfo(reader));
                }
            }

            return lstSchool;
        }

        public bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty datasetName becomes a "name." database prefix. datatableName is inserted
            // as given.
            if (!string.IsNullOrEmpty(datasetName))
                datasetName = datasetName + ".";

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}{1}(", datasetName, datatableName);

            strSql.Append("SchoolID,JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM");
            strSql.Append(") values (");
            strSql.Append("@SchoolID,@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM");
            strSql.Append(") ");

            // Values are assigned below by array index, so this order must stay in step with those
            // assignments. The SQL binds by name, so it does not depend on the column order in the
            // statement.
            SQLiteParameter[] parameters = {

					new SQLiteParameter("@JGS", DbType.Int16,3),
					new SQLiteParameter("@JGSSYTJ", DbType.Int16,3),
					new SQLiteParameter("@SFZDY", DbType.Int16,1),
					new SQLiteParameter("@XXLBDMSFKXG", DbType.Int16,1),
					new SQLiteParameter("@GXSXDM", DbType.Int16,2),
					new SQLiteParameter("@SYQK", DbType.Int16,1),
					new SQLiteParameter("@ZXXXXDM", DbType.String,11),
					new SQLiteParameter("@ZXXLB", DbType.Int16,1),
					new SQLiteParameter("@Ver", DbType.Int64,20),
					new SQLiteParameter("@Updater", DbType.String,20),
					new SQLiteParameter("@XXDM", DbType.String,11),
					new SQLiteParameter("@UpdateTime", DbType.DateTime),
					new SQLiteParameter("@Tel", DbType.String,13),
					new SQLiteParameter("@XXMC", DbType.String,150),
					new SQLiteParameter("@XXMCSZM", DbType.String,150),
					new SQLiteParameter("@DQDM", DbType.String,9),
                    new SQLiteParameter("@DQDMAll", DbType.String,9),
					new SQLiteParameter("@LSGXDM", DbType.Int16,2),
					new SQLiteParameter("@XXLBDM", DbType.Int16,5),
					new SQLiteParameter("@CXFLDM", DbType.Int16,3),
                    new SQLiteParameter("@SchoolID",DbType.Int32,4)
            };

            parameters[0].Value = model.JGS;//机构数
            parameters[1].Value = model.JGSSYTJ;//机构数－－数据统计
            parameters[2].Value = model.SFZDY;//是否自定义
            parameters[3].Value = model.XXLBDMSFKXG;//学校类别代码是否可修改
            parameters[4].Value = model.GXSXDM;//高校属性代码
            parameters[5].Value = model.SYQK;//使用情况
            parameters[6].Value = model.ZXXXXDM;//撤销后转入的学校的代码
            parameters[7].Value = model.ZXXLB;//学校类别

            parameters[8].Value = model.Ver;//版本号
            parameters[9].Value = model.Updater;//操作员
            parameters[10].Value = model.XXDM;//学校代码

            parameters[11].Value = model.UpdateTime;//操作时间  
            parameters[12].Value = model.Tel;//联系电话
            parameters[13].Value = model.XXMC;//学校名称
            parameters[14].Value = model.XXMCSZM;//学校名称首字母
            parameters[15].Value = model.DQDM;//地区代码

            parameters[16].Value = model.DQDMAll;//全称代码
            parameters[17].Value = model.LSGXDM;//隶属关系
            parameters[18].Value = model.XXLBDM;//学校类别  
            parameters[19].Value = model.CXFLDM;//承学分类
            // SchoolID is not taken from the model; it is the 32-bit hash code of a freshly
            // generated Guid.
            parameters[20].Value = Guid.NewGuid().GetHashCode();

            // Without a transaction the helper runs the insert on its own; otherwise it runs
            // inside trans. Either way, the result is true when at least one row was affected.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters) > 0;
            }
        }

        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            string strSql = string.Empty;

            // With no school code, the copy is by region: an empty code or one starting with "00"
            // copies the whole table, and any other code copies that region prefix.
            if (string.IsNullOrEmpty(dwdm))//是省级
            {
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    // INSERT ... SELECT * matches columns by position, so the target schoolinfo
                    // must have the same columns in the same order as the source.
                    strSql = string.Format("insert into {0}.`schoolinfo` select * from {1}.`schoolinfo`", TargetDBName, SqlHelper.DBMainName);
                }
                else
                {
                    strSql = string.Format("insert into {0}.`schoolinfo` select * from {1}.`schoolinfo` where `dqdm` like '{2}%'", TargetDBName, SqlHelper.DBMainName, EscapeSqlValue(dqdm));
                }                
            }
            else
            {
                // With a school code, the copy takes that school plus every school whose ZXXXXDM
                // points at it.
                strSql = string.Format("insert into {0}.`schoolinfo` select * from {1}.`schoolinfo` where xxdm = '{2}' or `ZXXXXDM`='{2}'", TargetDBName, SqlHelper.DBMainName, EscapeSqlValue(dwdm));
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public void CopyInto(string TargetDBName, string dqdm, string datasetName,int index)
        {
            string strSql = string.Empty;

            string strOR = string.Empty;
            // For codes longer than two characters, the region's ancestors are added: "00" and
            // each two-character prefix. For example, "330102" adds dqdm='33', '3301' and
            // '330102'. An odd length such as "33010" adds only '33' and '3301'. A null dqdm
            // throws here.
            if (dqdm.Length > 2)
            {
                strOR += " OR dqdm='00' ";
                for (int i = 0; i < dqdm.Length / 2; i++)
                {
                    strOR += string.Format(" OR dqdm='{0}'", EscapeSqlValue(dqdm.Substring(0, (i + 1) * 2)));
                }
            }

            // Reads from the SqlHelper.DBCodeName database, using the same table name on both
            // sides. Rows under the region prefix and the dqdm value 999999999 are always
            // included, before the OR list above is appended.
            strSql = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlValue(dqdm), datasetName);
            strSql += strOR;

            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public DataTable SelectXXBS(List<string> dqdms)
        {
            return null;
        }

        public DataTable SelectXXBS(string dqdm, int levelnum)
        {
            return null;
        }
        /// <summary>
        /// 根据学校代码获取所有分设办学校信息
        /// </summary>
        /// <param name="xxdm"></param>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllFSB(string xxdm,bool global=false)
        {
            // Drops the last character of the school code; for example, "12345678901" becomes
            // "1234567890", and every other school code starting with it is returned. An empty
            // code throws, because Substring gets a length of -1.
            string str7WLast = xxdm.Substring(0, xxdm.Count() - 1);
            List<ModelSchoolInfo> list = new List<ModelSchoolInfo>();

            // When global is true, schoolinfo and regioninfo are read from the
            // SqlHelper.DBCodeName database. The three code lookup tables always are.
            string strSql = string.Format(
                @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM {0}schoolinfo s JOIN {0}regioninfo r ON s.DQDM=r.DQDM JOIN {1}.lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN {1}.xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN {1}.cxfldminfo cx ON s.CXFLDM=cx.CXFLDM WHERE s.XXDM like @prefix and s.XXDM != @XXDM", global ? SqlHelper.DBCodeName + "." : "", SqlHelper.DBCodeName);
            DbParameter[] parameters = { new SQLiteParameter("@prefix", str7WLast + "%"), new SQLiteParameter("@XXDM", xxdm) };
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ModelSchoolInfo(reader));
                }
            }
            return list;
        }

        public XElement SelectAllSchoolclassificationinfo()
        {
            return null;
        }

        /// <summary>
        /// 根据地区代码和隶属关系代码和学校类别代码查询符合要求的具体学校
        /// 传入的参数不能为空
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <returns></returns>
        public List<ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms)
        {
            List<ModelSchoolInfo> list = new List<ModelSchoolInfo>();

            StringBuilder strSql = new StringBuilder();

            // The base text has no WHERE clause. Each appended " and ..." therefore extends the ON
            // condition of the last inner join, which filters rows the same way a WHERE clause
            // would.
            string strsql = "SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";

            strSql.Append(strsql);

            //地区
            if (dqdms != null && dqdms.Length != 0 && !dqdms.Contains("00"))
            {
                List<string> lst = new List<string>();
                foreach (string item in dqdms)
                {
                    // Region prefixes are matched on the joined regioninfo code rather than on
                    // schoolinfo; "00" again disables the filter.
                    lst.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSqlValue(item)));
                }
                strSql.AppendFormat(" and ({0}) ", string.Join(" or ", lst));
            }

            if (lsgxdms != null && lsgxdms.Length != 0)//隶属关系
                strSql.AppendFormat(" and ls.lsgxdm in ({0})", string.Join(",", lsgxdms));

            if (xxlbdms != null && xxlbdms.Length != 0)//学校类别
                strSql.AppendFormat(" and lb.xxlbdm in ({0})", string.Join(",", xxlbdms));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql.ToString());

            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }

            list = ModelSchoolInfo.DataTableToList(dt);

            return list;
        }
        #endregion

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubling quotes turns O'Brien into O''Brien, so the value stays inside its SQL
            // string literal. Null is returned unchanged, and % and _ keep their LIKE meaning.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 将（可带表别名的）列名作为标识符引用
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is trimmed and double-quoted, with inner quotes doubled; for
            // example, "a.xxmc" becomes "a"."xxmc".
            return string.Join(".", name.Split('.').Select(p => "\"" + p.Trim().Replace("\"", "\"\"") + "\""));
        }
    }
}
