/*
 * Reads and writes school records in a SQLite store through the shared SqlHelper.DataBaseHelper.
 * It counts, pages, looks up and bulk-copies schoolinfo rows, and inserts new ones. Most methods
 * build SQL text directly: quoted string values go through EscapeSql, sort input goes through
 * QuoteColumn and SortDirection, and short code arrays are written in as numbers. Insert,
 * SelectEqual and SelectSchoolDataTable bind SQLite parameters instead. Count and SelectSchool
 * take matching filters, one returning a total and the other a page of rows. Rows become
 * ModelSchoolInfo objects either through the reader constructor or through DataTableToList, and
 * the class keeps no state of its own.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.School
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using System.Collections.ObjectModel;
    using System.Xml.Linq;
    using System.Data.SQLite;
    using IxvoLia.Model;
    using IxvoLia.Model.Enums;
    using SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions;

    public class SqliteDALSchool : IDALSchool
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Brien
        /// becomes O''Brien; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps each dot-separated part in backticks after trimming spaces and any existing
        /// backticks, and doubles inner backticks. For example, a.xxmc becomes `a`.`xxmc`, `xxdm`
        /// becomes `xxdm`, and x`y becomes `x``y`. A null column throws on Trim, so callers check
        /// for empty first.
        /// </summary>
        private static string QuoteColumn(string column)
        {
            string[] parts = column.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "`" + parts[i].Trim().Trim('`').Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Only desc, in any letter case and with surrounding spaces ignored, gives DESC; every
        /// other value, including descending, gives ASC.
        /// </summary>
        private static string SortDirection(string order)
        {
            return string.Equals(order.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// Collects the active filters in terms and joins them with and, so an unset filter adds
        /// nothing and no filters gives a bare count. Only regioninfo is joined here, while
        /// SelectSchool also requires matching rows in the lsgxdminfo, xxlbdminfo and cxfldminfo
        /// tables.
        /// </summary>
        public int Count(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, bool global,
            string searchedDQDMorDQMC = null, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.None)
        {
            string sql = string.Empty;
            // When global is set, the schoolinfo table is qualified with SqlHelper.DBMainName;
            // regioninfo stays unqualified in both branches.
            if (global)
            {
                sql = "select count(1) from " + SqlHelper.DBMainName + ".schoolinfo s join regioninfo r on s.dqdm=r.dqdm ";
            }
            else
            {
                sql = "select count(1) from schoolinfo s join regioninfo r on s.dqdm=r.dqdm ";
            }
            List<string> terms = new List<string>();
            // Any "00" in the list turns off the region filter entirely. Otherwise each code
            // becomes a prefix match, e.g. {"11","12"} gives ((s.dqdm like '11%') or (s.dqdm like
            // '12%')).
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqterms = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqterms.Add(string.Format(" (s.dqdm like '{0}%') ", EscapeSql(dqdm)));
                }
                terms.Add(string.Format(" ({0}) ", string.Join(" or ", dqterms)));
            }
            // Whitespace-only input is skipped here, but the untrimmed text is what gets matched
            // as a substring of code or name.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length > 0)
            {
                terms.Add(string.Format(" ( s.xxdm like '%{0}%' or s.xxmc like '%{0}%' ) ", EscapeSql(searchxxdmorxxmc)));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length > 0)
            {
                terms.Add(string.Format(" s.xxmcszm like '{0}%'", EscapeSql(searchxxdmfirstchar)));
            }
            // Unlike the two checks above, this uses IsNullOrEmpty, so a whitespace-only value
            // still adds a term.
            if (!string.IsNullOrEmpty(searchedDQDMorDQMC))
            {
                terms.Add(string.Format(" ( s.dqdm like '{0}%' or r.dqmc like '%{0}%' ) ", EscapeSql(searchedDQDMorDQMC)));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                // The short values are joined as bare numbers, e.g. {1,2} gives in (1,2), and need
                // no escaping.
                terms.Add(string.Format(" s.lsgxdm in ({0})", string.Join(",", lsgxdms)));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                terms.Add(string.Format(" s.xxlbdm in ({0})", string.Join(",", xxlbdms)));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                terms.Add(string.Format(" s.cxfldm in ({0})", string.Join(",", cxfldms)));
            }
            // The school type option applies only when no explicit xxlbdms were given. Middle
            // keeps category codes whose text starts with 1, and Primary keeps all others.
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                if (schoolTypeOption == SchoolTypeOptions.Middle)
                {
                    terms.Add(" (s.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.Primary)
                {
                    terms.Add(" (s.xxlbdm not like '1%') ");
                }
            }
            if (terms.Count > 0)
            {
                sql = string.Format("{0} where {1}", sql, string.Join(" and ", terms));
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// Uses comma joins with equality conditions, which act as inner joins, so a school whose
        /// code has no row in any lookup table is left out. Filters are appended with and after the
        /// fixed WHERE.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchool(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar,
            short[] lsgxdms, short[] xxlbdms, short[] cxfldms, int index, int length,
            string sortColumn, string order, bool global, string searchdqdmordqmc, SchoolTypeOptions schoolTypeOption = SchoolTypeOptions.None)
        {
            ObservableCollection<ModelSchoolInfo> list = new ObservableCollection<ModelSchoolInfo>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT a.*,b.dqmc,c.lsgxmc,d.xxlbmc,e.cxflmc FROM schoolinfo a,regioninfo b, lsgxdminfo c,xxlbdminfo d,cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm");
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqterms = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    dqterms.Add(string.Format(" (a.dqdm like '{0}%') ", EscapeSql(dqdm)));
                }
                sql.AppendFormat(" and ({0}) ", string.Join(" or ", dqterms));
            }
            // Whitespace-only search text is ignored, as in Count.
            if (searchxxdmorxxmc != null && searchxxdmorxxmc != string.Empty && searchxxdmorxxmc.Trim().Length > 0)
            {
                sql.AppendFormat(" and ( a.xxdm like '%{0}%' or a.xxmc like '%{0}%' ) ", EscapeSql(searchxxdmorxxmc));
            }
            if (searchxxdmfirstchar != null && searchxxdmfirstchar != string.Empty && searchxxdmfirstchar.Trim().Length > 0)
            {
                sql.AppendFormat(" and a.xxmcszm like '{0}%'", EscapeSql(searchxxdmfirstchar));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                sql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                sql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                sql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }
            // Only null or empty skips this term, so a whitespace-only value still filters.
            if (searchdqdmordqmc != null && searchdqdmordqmc.Length > 0)
            {
                sql.AppendFormat(" and ( a.dqdm like '{0}%'  or b.dqmc like '%{0}%' ) ", EscapeSql(searchdqdmordqmc));
            }
            if (xxlbdms == null || xxlbdms.Length == 0)
            {
                if (schoolTypeOption == SchoolTypeOptions.Middle)
                {
                    sql.Append(" and (a.xxlbdm like '1%') ");
                }
                else if (schoolTypeOption == SchoolTypeOptions.Primary)
                {
                    sql.Append(" and (a.xxlbdm not like '1%') ");
                }
            }
            // Sorting is added only when both column and direction are given. For example, xxmc
            // and desc give ORDER BY `xxmc` DESC.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                sql.AppendFormat(" ORDER BY {0} {1}", QuoteColumn(sortColumn), SortDirection(order));
            }
            // Uses SQLite's LIMIT offset,count form, so index is the number of rows skipped. For
            // example, index 20 and length 10 return rows 21 to 30. A length of zero or less
            // returns every matching row.
            if (length > 0)
            {
                sql.AppendFormat(" limit {0},{1}", index, length);
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql.ToString()))
            {
                while (reader.Read())
                {
                    list.Add(new ModelSchoolInfo(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first row whose XXDM equals xxdm, or null when no row matches. The query
        /// always reads the unqualified schoolinfo table.
        /// </summary>
        public IxvoLia.Model.ModelSchoolInfo Select(string xxdm, bool global = false, string databaseName = "", string datatableName = "schoolinfo")
        {
            IxvoLia.Model.ModelSchoolInfo model = null;
            string sqlCmd = string.Format("SELECT * FROM `schoolinfo` WHERE `XXDM`='{0}'", EscapeSql(xxdm));
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sqlCmd))
            {
                if (reader.Read())
                {
                    model = new IxvoLia.Model.ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// filer is placed verbatim after where, e.g. dqdm='11', so it must be a complete SQL
        /// condition. An empty result returns null rather than an empty table.
        /// </summary>
        public DataTable SelectSchoolByWhere(string filer)
        {
            string sqlCmd = string.Format(@"select * from schoolinfo where  {0}", filer);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlCmd);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// Same lookup as Select, but inner-joins the four code tables to add region, affiliation,
        /// category and urban-rural names. A school missing any of those lookup rows yields null.
        /// </summary>
        public IxvoLia.Model.ModelSchoolInfo SelectDetail(string xxdm, bool global = false)
        {
            IxvoLia.Model.ModelSchoolInfo model = null;
            string sqlCmd = string.Format("SELECT s.*,r.`DQMC`,ls.`LSGXMC`,lb.`XXLBMC`,cx.`CXFLMC` FROM `schoolinfo` s JOIN `regioninfo` r ON s.`DQDM`=r.`DQDM` JOIN `lsgxdminfo` ls ON s.`LSGXDM`=ls.`LSGXDM` JOIN `xxlbdminfo` lb ON s.`XXLBDM`=lb.`XXLBDM` JOIN `cxfldminfo` cx ON s.`CXFLDM`=cx.`CXFLDM` WHERE s.`XXDM`='{0}'", EscapeSql(xxdm));
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sqlCmd))
            {
                if (reader.Read())
                {
                    model = new IxvoLia.Model.ModelSchoolInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// Copies schoolinfo rows from the DBMainName database into TargetDBName with insert…select
        /// *, so both tables need the same column layout. TargetDBName must be a schema the
        /// connection can reach.
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string dwdm = "")
        {
            string strSQLCmd = string.Empty;
            if (string.IsNullOrEmpty(dwdm))
            {
                // With no unit code, a null, empty or 00-prefixed region copies every school; any
                // other region copies by code prefix.
                if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
                {
                    strSQLCmd = string.Format("insert into {0}.`schoolinfo` select * from {1}.`schoolinfo`", TargetDBName, SqlHelper.DBMainName);//全部地区
                }
                else
                {
                    strSQLCmd = string.Format("insert into {0}.`schoolinfo` select * from {1}.`schoolinfo` where `dqdm` like '{2}%'", TargetDBName, SqlHelper.DBMainName, EscapeSql(dqdm));//某一地区下的学校
                }
            }
            else
            {
                // With a unit code, copies the school whose xxdm matches plus every school whose
                // ZXXXXDM points to it.
                strSQLCmd = string.Format("insert into {0}.`schoolinfo` select * from {1}.`schoolinfo` where xxdm = '{2}' or `ZXXXXDM`='{2}'", TargetDBName, SqlHelper.DBMainName, EscapeSql(dwdm));//单位下的学校
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSQLCmd);
        }

        /// <summary>
        /// Copies rows of the datasetName table from SqlHelper.DBCodeName into TargetDBName. It
        /// keeps rows under the region prefix, the fixed dqdm '999999999' rows, and, for codes
        /// longer than two characters, the rows of each ancestor region. A null dqdm throws at the
        /// Length check.
        /// </summary>
        public void CopyInto(string TargetDBName, string dqdm, string datasetName, int index)
        {
            string sqlcmd = string.Empty;

            string temp = string.Empty;
            // For 110105 the loop runs three times and appends OR dqdm='00' OR dqdm='11' OR
            // dqdm='1101' OR dqdm='110105'. For an odd length such as 5, only the 2- and
            // 4-character prefixes are added.
            if (dqdm.Length > 2)
            {
                temp += " OR dqdm='00' ";
                for (int i = 0; i < dqdm.Length / 2; i++)
                {
                    temp += string.Format(" OR dqdm='{0}'", EscapeSql(dqdm.Substring(0, (i + 1) * 2)));
                }
            }
            sqlcmd = string.Format(@"insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'",
                 TargetDBName, SqlHelper.DBCodeName, EscapeSql(dqdm), datasetName);

            // The ancestor terms go after the WHERE's last condition; since every condition is
            // joined with OR, each one alone admits a row.
            sqlcmd += temp;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlcmd);
        }

        /// <summary>
        /// "00", an empty code or a one-character code reads every school; a null dqdm throws at
        /// the Length check. An empty result returns an empty list, not null.
        /// </summary>
        public List<IxvoLia.Model.ModelSchoolInfo> SelectAllDetailByDQDM(string dqdm)
        {
            List<IxvoLia.Model.ModelSchoolInfo> list = new List<IxvoLia.Model.ModelSchoolInfo>();
            string sqlCmd = "select * from schoolinfo ";
            if (dqdm != "00" && dqdm.Length > 1)
            {
                sqlCmd = string.Format("{0} WHERE DQDM LIKE '{1}%'   ", sqlCmd, EscapeSql(dqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sqlCmd);
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            list = IxvoLia.Model.ModelSchoolInfo.DataTableToList(dt);
            return list;
        }

        /// <summary>
        /// Returns the schools whose ZXXXXDM equals xxdm, leaving out the school with that xxdm
        /// itself; no match gives an empty list.
        /// </summary>
        public List<ModelSchoolInfo> SelectAllMergedSchoolDetailByXXDM(string xxdm)
        {
            List<IxvoLia.Model.ModelSchoolInfo> list = new List<IxvoLia.Model.ModelSchoolInfo>();
            string sqlCmd = string.Format("SELECT * FROM schoolinfo WHERE ZXXXXDM='{0}' AND  XXDM<>'{0}'", EscapeSql(xxdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sqlCmd);
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            list = IxvoLia.Model.ModelSchoolInfo.DataTableToList(dt);
            return list;
        }

        /// <summary>
        /// An empty array returns an empty collection without querying; a null array throws at
        /// Length.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectSchools(string[] xxdms)
        {
            ObservableCollection<ModelSchoolInfo> list = new ObservableCollection<ModelSchoolInfo>();
            if (xxdms.Length == 0)
            {
                return list;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("select * from schoolinfo where ");
            // Builds one OR chain inside parentheses. For example, {"A","B"} gives ( xxdm='A' or
            // xxdm='B' ).
            for (int i = 0; i < xxdms.Length; i++)
            {
                if (i == 0)
                {
                    sql.AppendFormat(" ( xxdm='{0}' ", EscapeSql(xxdms[i]));
                }
                else
                {
                    sql.AppendFormat(" or xxdm='{0}' ", EscapeSql(xxdms[i]));
                }
            }
            sql.Append(")");
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql.ToString()))
            {
                while (reader.Read())
                {
                    list.Add(new ModelSchoolInfo(reader));
                }
            }
            return list;
        }

        public DataTable SelectXXBS(string dqdm, int levelnum)
        {
            return null;
        }

        public System.Xml.Linq.XElement SelectAllSchoolclassificationinfo()
        {
            return null;
        }

        /// <summary>
        /// The JOIN text has no WHERE, so each filter below is appended with and onto the last ON
        /// clause. With inner joins, this filters the same way a WHERE would. This overload has no
        /// urban-rural or school type filter.
        /// </summary>
        public List<IxvoLia.Model.ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, short[] lsgxdms, short[] xxlbdms)
        {
            List<IxvoLia.Model.ModelSchoolInfo> list = new List<IxvoLia.Model.ModelSchoolInfo>();
            StringBuilder sqlCmd = new StringBuilder();
            string selectSQLStr = @"SELECT s.*,r.DQMC,ls.LSGXMC,lb.XXLBMC,cx.CXFLMC FROM schoolinfo s JOIN regioninfo r ON s.DQDM=r.DQDM JOIN lsgxdminfo ls ON s.LSGXDM=ls.LSGXDM JOIN xxlbdminfo lb ON s.XXLBDM=lb.XXLBDM JOIN cxfldminfo cx ON s.CXFLDM=cx.CXFLDM";
            sqlCmd.Append(selectSQLStr);
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqterms = new List<string>();
                foreach (string dqdm in dqdms)
                {
                    // Filters on r.dqdm, ls.lsgxdm and lb.xxlbdm, which the join conditions make
                    // equal to the school's own codes.
                    dqterms.Add(string.Format(" (r.dqdm like '{0}%') ", EscapeSql(dqdm)));
                }

                sqlCmd.AppendFormat(" and ({0}) ", string.Join(" or ", dqterms));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                sqlCmd.AppendFormat(" and ls.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                sqlCmd.AppendFormat(" and lb.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, sqlCmd.ToString());
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }
            list = IxvoLia.Model.ModelSchoolInfo.DataTableToList(dt);
            return list;
        }

        /// <summary>
        /// 插入schoolInfo
        /// </summary>
        public bool Insert(DbTransaction trans, ModelSchoolInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty datasetName becomes a schema prefix, so main and schoolinfo give insert
            // into main.schoolinfo(.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }
            StringBuilder strSQLCmd = new StringBuilder();
            strSQLCmd.AppendFormat("insert into {0}{1}(", datasetName, datatableName);
            strSQLCmd.Append("SchoolID,JGS,JGSSYTJ,SFZDY,XXLBDMSFKXG,GXSXDM,SYQK,ZXXXXDM,ZXXLB,Ver,Updater,");
            strSQLCmd.Append("XXDM,UpdateTime,Tel,XXMC,XXMCSZM,DQDM,DQDMAll,LSGXDM,XXLBDM,CXFLDM,XXJGXZLBM,XXJGXZLBMMC,PHX,MZXX");
            strSQLCmd.Append(") values (");
            strSQLCmd.Append("@SchoolID,@JGS,@JGSSYTJ,@SFZDY,@XXLBDMSFKXG,@GXSXDM,@SYQK,@ZXXXXDM,@ZXXLB,@Ver,@Updater,");
            strSQLCmd.Append("@XXDM,@UpdateTime,@Tel,@XXMC,@XXMCSZM,@DQDM,@DQDMAll,@LSGXDM,@XXLBDM,@CXFLDM,@XXJGXZLBM,@XXJGXZLBMMC,@PHX,@MZXX");
            strSQLCmd.Append(") ");

            // The array order differs from the column list. Values bind by parameter name, but the
            // assignments below fill values by array index, so reordering this array means
            // reordering those index assignments too.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@JGS", DbType.Int16,3),new SQLiteParameter("@JGSSYTJ", DbType.Int16,3),new SQLiteParameter("@SFZDY", DbType.Int16,1),
                    new SQLiteParameter("@XXLBDMSFKXG", DbType.Int16,1),new SQLiteParameter("@GXSXDM", DbType.Int16,2),new SQLiteParameter("@SYQK", DbType.Int16,1),
                    new SQLiteParameter("@ZXXXXDM", DbType.String,11),new SQLiteParameter("@ZXXLB", DbType.Int16,1),new SQLiteParameter("@Ver", DbType.Int64,20),
                    new SQLiteParameter("@Updater", DbType.String,20),new SQLiteParameter("@XXDM", DbType.String,11),new SQLiteParameter("@UpdateTime", DbType.DateTime),
                    new SQLiteParameter("@Tel", DbType.String,13),new SQLiteParameter("@XXMC", DbType.String,150),new SQLiteParameter("@XXMCSZM", DbType.String,150),
                    new SQLiteParameter("@DQDM", DbType.String,9),new SQLiteParameter("@DQDMAll", DbType.String,9),new SQLiteParameter("@LSGXDM", DbType.Int16,2),
                    new SQLiteParameter("@XXLBDM", DbType.Int16,5),new SQLiteParameter("@CXFLDM", DbType.Int16,3),new SQLiteParameter("@XXJGXZLBM", DbType.String,2),
                    new SQLiteParameter("@XXJGXZLBMMC", DbType.String,50),new SQLiteParameter("@SchoolID", DbType.Int32,4),
                    new SQLiteParameter("@PHX", DbType.String, 200), new SQLiteParameter("@MZXX", DbType.String, 200)
            };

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
            parameters[11].Value = model.UpdateTime;
            parameters[12].Value = model.Tel;
            parameters[13].Value = model.XXMC;
            parameters[14].Value = model.XXMCSZM;
            parameters[15].Value = model.DQDM;
            parameters[16].Value = model.DQDMAll;
            parameters[17].Value = model.LSGXDM;
            parameters[18].Value = model.XXLBDM;
            parameters[19].Value = model.CXFLDM;
            parameters[20].Value = model.XXJGXZLBM;
            parameters[21].Value = model.XXJGXZLBMMC;
            // SchoolID is not read from the model. It takes the hash code of a new Guid, a
            // pseudo-random 32-bit integer.
            parameters[22].Value = Guid.NewGuid().GetHashCode();
            parameters[23].Value = model.PHX;
            parameters[24].Value = model.MZXX;
            // A null transaction runs the insert on its own; otherwise it is run within trans. The
            // result is true when at least one row was affected.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSQLCmd.ToString(), parameters) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSQLCmd.ToString(), parameters) > 0;
            }
        }

        public List<IxvoLia.Model.ModelSchoolInfo> SelectAllDetailSchools(string[] dqdms, string[] lsgxmcs, string[] xxlbmcs, string[] cxflmcs, string xxmcKey, string lastYearDataBase)
        {
            return null;
        }

        /// <summary>
        /// Returns false for a null or empty code. Otherwise it counts jtable_data_state rows whose
        /// dwdm equals xxdm and returns true when the count is positive.
        /// </summary>
        public bool ExistInSchoolInfo(string xxdm, string dataBaseName)
        {
            if (string.IsNullOrEmpty(xxdm))
            {
                return false;
            }
            string strsql = string.Format("select count(*) from jtable_data_state where dwdm='{0}'", EscapeSql(xxdm));
            if (Convert.ToInt16(SqlHelper.DataBaseHelper.ExecuteScalar(strsql)) <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 查询该地区代码下的学校（与MySql实现相同：DQDM相等，按XXDM,ZXXXXDM,ZXXLB排序）
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectEqual(string dqdm)
        {
            ObservableCollection<ModelSchoolInfo> list = new ObservableCollection<ModelSchoolInfo>();
            string sqlCmd = "SELECT * FROM schoolinfo WHERE DQDM=@dqdm ORDER BY XXDM,ZXXXXDM,ZXXLB";
            // dqdm is bound as a parameter, so the value is matched exactly with no quoting or
            // wildcards.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlCmd, new SQLiteParameter("@dqdm", dqdm)))
            {
                while (reader.Read())
                {
                    list.Add(new ModelSchoolInfo(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 学校列表（中文列名），条件同SelectSchool；SQLite只有一个库，global不改变所查的表
        /// </summary>
        public DataTable SelectSchoolDataTable(string[] dqdms, string searchxxdmorxxmc, string searchxxdmfirstchar, short[] lsgxdms,
            short[] xxlbdms, short[] cxfldms, int index, int length, string sortColumn, string order, bool global)
        {
            // Unlike SelectSchool, this version binds region and text-search values as parameters
            // and has no region-name search or school type option.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT a.xxdm as 学校代码,a.xxmc as 学校名称, a.jgs as 机构数, a.sfzdy as 是否自定义, a.dqdm as 地区代码,b.dqmc as 地区名称,a.lsgxdm as 隶属关系代码,c.lsgxmc as 隶属关系名称,a.xxlbdm as 学校类别代码,d.xxlbmc as 学校类别名称,a.cxfldm as 城乡分类代码,e.cxflmc as 城乡分类名称, syqk as 在用情况 FROM schoolinfo a,regioninfo b, lsgxdminfo c,xxlbdminfo d,cxfldminfo e WHERE a.DQDM=b.DQDM AND a.LSGXDM=c.LSGXDM AND a.XXLBDM=d.xxlbdm AND a.CXFLDM=e.cxfldm");
            if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
            {
                List<string> dqterms = new List<string>();
                for (int i = 0; i < dqdms.Length; i++)
                {
                    // Each region code gets its own numbered parameter with % appended. For
                    // example, {"11","12"} binds @dq0='11%' and @dq1='12%'.
                    dqterms.Add(string.Format(" (a.dqdm like @dq{0}) ", i));
                    parameters.Add(new SQLiteParameter("@dq" + i, dqdms[i] + "%"));
                }
                sql.AppendFormat(" and ({0}) ", string.Join(" or ", dqterms));
            }
            if (!string.IsNullOrWhiteSpace(searchxxdmorxxmc))
            {
                sql.Append(" and ( a.xxdm like @search or a.xxmc like @search ) ");
                // One @search value serves both the code and name matches, wrapped in % for a
                // substring search.
                parameters.Add(new SQLiteParameter("@search", "%" + searchxxdmorxxmc + "%"));
            }
            if (!string.IsNullOrWhiteSpace(searchxxdmfirstchar))
            {
                sql.Append(" and a.xxmcszm like @firstchar");
                parameters.Add(new SQLiteParameter("@firstchar", searchxxdmfirstchar + "%"));
            }
            if (lsgxdms != null && lsgxdms.Length > 0)
            {
                sql.AppendFormat(" and a.lsgxdm in ({0})", string.Join(",", lsgxdms));
            }
            if (xxlbdms != null && xxlbdms.Length > 0)
            {
                sql.AppendFormat(" and a.xxlbdm in ({0})", string.Join(",", xxlbdms));
            }
            if (cxfldms != null && cxfldms.Length > 0)
            {
                sql.AppendFormat(" and a.cxfldm in ({0})", string.Join(",", cxfldms));
            }
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // The quoted column is prefixed with a., e.g. xxmc and desc give ORDER BY a.`xxmc`
                // DESC.
                sql.AppendFormat(" ORDER BY a.{0} {1}", QuoteColumn(sortColumn), SortDirection(order));
            }
            if (length > 0)
            {
                // The same LIMIT offset,count paging as SelectSchool applies, with length zero or
                // less returning all rows.
                sql.AppendFormat(" limit {0},{1}", index, length);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql.ToString(), parameters.ToArray());
        }
    }
}
