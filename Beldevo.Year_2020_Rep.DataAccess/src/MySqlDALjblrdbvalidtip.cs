/*
 * Stores and queries validity-tip rows in jblrdbvalidtip, keyed by DWDM, DQDM, JBDM and ZBDM.
 * Inserts, updates and deletes use MySqlParameter placeholders. The listing, count and distinct
 * queries instead build a list of SQL condition fragments, joined with " and ", from the filter
 * arguments. Values in those fragments pass through EscapeValue and table or column names through
 * QuoteIdentifier. Other members work on a temp table: CreateJblrdbvalidtipTemp creates or empties
 * jblrdbvalidtiptemp, UpdateTempByNormal copies annotations into a table from another,
 * CopyJblrdbvalidtipAccordingTransRegionSchool appends rows for units listed in
 * transregionalschool, and DropTable and RenameTable act on whole tables. The name of last year's
 * database comes from the virtual GetLastDataBase, and GetCurrentAndLastYearData is also passed it
 * through its setting argument.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using IxvoLia.Configuration;
using Beldevo.Year_2020_Rep.IDAL;
using IxvoLia.Model;
using Beldevo.Year_2020_Rep.Model;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;

namespace Beldevo.Year_2020_Rep.DataAccess
{
    /// <summary>
    /// 数据有效性提示数据访问层--MySql实现
    /// </summary>
    public class MySqlDALjblrdbvalidtip : IValidTipDal
    {
        /// <summary>
        /// MySql构造函数
        /// </summary>
        public MySqlDALjblrdbvalidtip()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(ValidTip3 model)
        {
            // strSql1 collects the column list and strSql2 the matching placeholders in the same
            // order, so the Nth column always pairs with the Nth placeholder. A property that is
            // null is left out entirely, so its column takes the table's default.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            if (model.DWDM != null)
            {
                strSql1.Append("DWDM,");
                strSql2.Append("@DWDM,");
                parameters.Add(new MySqlParameter("@DWDM", model.DWDM));
            }
            if (model.DQDM != null)
            {
                strSql1.Append("DQDM,");
                strSql2.Append("@DQDM,");
                parameters.Add(new MySqlParameter("@DQDM", model.DQDM));
            }
            if (model.JBDM != null)
            {
                strSql1.Append("JBDM,");
                strSql2.Append("@JBDM,");
                parameters.Add(new MySqlParameter("@JBDM", model.JBDM));
            }
            if (model.ZBDM != null)
            {
                strSql1.Append("ZBDM,");
                strSql2.Append("@ZBDM,");
                parameters.Add(new MySqlParameter("@ZBDM", model.ZBDM));
            }
            if (model.ZBMC != null)
            {
                strSql1.Append("ZBMC,");
                strSql2.Append("@ZBMC,");
                parameters.Add(new MySqlParameter("@ZBMC", model.ZBMC));
            }
            if (model.LastValue != null)
            {
                strSql1.Append("LastValue,");
                strSql2.Append("@LastValue,");
                // The nullable double is unwrapped, so the parameter carries a plain double.
                parameters.Add(new MySqlParameter("@LastValue", model.LastValue.Value));
            }
            if (model.CurrentValue != null)
            {
                strSql1.Append("CurrentValue,");
                strSql2.Append("@CurrentValue,");
                parameters.Add(new MySqlParameter("@CurrentValue", model.CurrentValue.Value));
            }
            if (model.ZengJian != null)
            {
                strSql1.Append("ZengJian,");
                strSql2.Append("@ZengJian,");
                parameters.Add(new MySqlParameter("@ZengJian", model.ZengJian.Value));
            }
            // ChangeType and State are appended without a null check, so every insert writes them.
            strSql1.Append("ChangeType,");
            strSql2.Append("@ChangeType,");
            parameters.Add(new MySqlParameter("@ChangeType", model.ChangeType));
            if (model.ChangeReason != null)
            {
                strSql1.Append("ChangeReason,");
                strSql2.Append("@ChangeReason,");
                parameters.Add(new MySqlParameter("@ChangeReason", model.ChangeReason));
            }
            if (model.ChangeExplain != null)
            {
                strSql1.Append("ChangeExplain,");
                strSql2.Append("@ChangeExplain,");
                parameters.Add(new MySqlParameter("@ChangeExplain", model.ChangeExplain));
            }
            strSql1.Append("State,");
            strSql2.Append("@State,");
            parameters.Add(new MySqlParameter("@State", model.State));

            strSql.Append("insert into jblrdbvalidtip(");
            // Remove(Length - 1) drops the trailing comma. Because State is always appended,
            // neither builder is ever empty here. Example: a model with only DWDM and DQDM set
            // becomes insert into jblrdbvalidtip(DWDM,DQDM,ChangeType,State) values
            // (@DWDM,@DQDM,@ChangeType,@State).
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            int rows = DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters.ToArray());
            // The method reports success only when at least one row was affected.
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ValidTip3 model)
        {
            StringBuilder strSql = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            strSql.Append("update jblrdbvalidtip set ");
            // A null ChangeReason or ChangeExplain is written as SQL NULL rather than skipped, so
            // every update overwrites both text columns.
            if (model.ChangeReason != null)
            {
                strSql.Append("ChangeReason=@ChangeReason,");
                parameters.Add(new MySqlParameter("@ChangeReason", model.ChangeReason));
            }
            else
            {
                strSql.Append("ChangeReason= null ,");
            }
            if (model.ChangeExplain != null)
            {
                strSql.Append("ChangeExplain=@ChangeExplain,");
                parameters.Add(new MySqlParameter("@ChangeExplain", model.ChangeExplain));
            }
            else
            {
                strSql.Append("ChangeExplain= null ,");
            }
            strSql.Append("State=@State,");
            parameters.Add(new MySqlParameter("@State", model.State));
            // State=@State is the last assignment, so the last comma in the text is its trailing
            // one; parameter values never enter the SQL text and cannot add a comma.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Only ChangeReason, ChangeExplain and State change. The four key columns pick the
            // row, and false is returned when no row matches them.
            strSql.Append(" where DWDM=@DWDM and DQDM=@DQDM and JBDM=@JBDM and ZBDM=@ZBDM ");
            parameters.Add(new MySqlParameter("@DWDM", model.DWDM));
            parameters.Add(new MySqlParameter("@DQDM", model.DQDM));
            parameters.Add(new MySqlParameter("@JBDM", model.JBDM));
            parameters.Add(new MySqlParameter("@ZBDM", model.ZBDM));
            int rows = DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters.ToArray());
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 根据单位代码删除数据
        /// </summary>
        /// <param name="DWDM"></param>
        /// <param name="JBDM"></param>
        /// <returns></returns>
        public bool DeleteByDWDM(string DWDM, string JBDM = null)
        {
            StringBuilder strSql = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            strSql.Append("delete from jblrdbvalidtip ");
            strSql.Append(" where DWDM=@DWDM ");
            parameters.Add(new MySqlParameter("@DWDM", DWDM));
            // A null or empty JBDM deletes every row for the unit, while a value limits the delete
            // to that JBDM. The result is false when nothing was deleted.
            if (!string.IsNullOrEmpty(JBDM))
            {
                strSql.Append(" and JBDM=@JBDM ");
                parameters.Add(new MySqlParameter("@JBDM", JBDM));
            }
            int rows = DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters.ToArray());
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string DWDM, string DQDM, string JBDM, string ZBDM)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from jblrdbvalidtip ");
            // All four key parts must match, so at most the rows sharing that exact key are
            // removed.
            strSql.Append(" where DWDM=@DWDM and DQDM=@DQDM and JBDM=@JBDM and ZBDM=@ZBDM ");
            DbParameter[] parameters =
            {
                new MySqlParameter("@DWDM", DWDM),
                new MySqlParameter("@DQDM", DQDM),
                new MySqlParameter("@JBDM", JBDM),
                new MySqlParameter("@ZBDM", ZBDM)
            };
            int rows = DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            if (rows <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ValidTip3 GetModel(string DWDM, string DQDM, string JBDM, string ZBDM)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" DWDM,DQDM,JBDM,ZBDM,ZBMC,LastValue,CurrentValue,ZengJian,ChangeType,ChangeReason,ChangeExplain,State ");
            strSql.Append(" from jblrdbvalidtip ");
            strSql.Append(" where DWDM=@DWDM and DQDM=@DQDM and JBDM=@JBDM and ZBDM=@ZBDM ");
            DbParameter[] parameters =
            {
                new MySqlParameter("@DWDM", DWDM),
                new MySqlParameter("@DQDM", DQDM),
                new MySqlParameter("@JBDM", JBDM),
                new MySqlParameter("@ZBDM", ZBDM)
            };
            // The row is loaded into a DataTable and only its first row is converted. Null is
            // returned when the key matches nothing.
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, strSql.ToString(), parameters);
            if (dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ValidTip3 DataRowToModel(DataRow row)
        {
            // A null row yields an empty model rather than null. The row must contain every column
            // listed in GetModel's select, or the indexer throws.
            ValidTip3 model = new ValidTip3();
            if (row != null)
            {
                // A database NULL arrives as DBNull.Value, not null, so this check passes and
                // ToString() stores an empty string for text columns.
                if (row["DWDM"] != null)
                {
                    model.DWDM = row["DWDM"].ToString();
                }
                if (row["DQDM"] != null)
                {
                    model.DQDM = row["DQDM"].ToString();
                }
                if (row["JBDM"] != null)
                {
                    model.JBDM = row["JBDM"].ToString();
                }
                if (row["ZBDM"] != null)
                {
                    model.ZBDM = row["ZBDM"].ToString();
                }
                if (row["ZBMC"] != null)
                {
                    model.ZBMC = row["ZBMC"].ToString();
                }
                // DBNull.ToString() is "", so the empty-string check leaves numeric properties
                // unset for NULL columns. Example: "12.5" parses to 12.5, while NULL leaves
                // LastValue untouched.
                if (row["LastValue"] != null && row["LastValue"].ToString() != "")
                {
                    model.LastValue = double.Parse(row["LastValue"].ToString());
                }
                if (row["CurrentValue"] != null && row["CurrentValue"].ToString() != "")
                {
                    model.CurrentValue = double.Parse(row["CurrentValue"].ToString());
                }
                if (row["ZengJian"] != null && row["ZengJian"].ToString() != "")
                {
                    model.ZengJian = double.Parse(row["ZengJian"].ToString());
                }
                if (row["ChangeType"] != null && row["ChangeType"].ToString() != "")
                {
                    model.ChangeType = int.Parse(row["ChangeType"].ToString());
                }
                if (row["ChangeReason"] != null)
                {
                    model.ChangeReason = row["ChangeReason"].ToString();
                }
                if (row["ChangeExplain"] != null)
                {
                    model.ChangeExplain = row["ChangeExplain"].ToString();
                }
                if (row["State"] != null && row["State"].ToString() != "")
                {
                    model.State = int.Parse(row["State"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 获得记录条数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM jblrdbvalidtip ");
            // strWhere must not be null, because Trim is called on it. Empty or whitespace counts
            // every row; any other text is appended as the condition exactly as given.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = DataBaseHelper.ExecuteScalar(strSql.ToString());
            // A null scalar maps to 0.
            if (obj != null)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This is an overridable hook for the name of last year's database, read from the current
        /// user context's compare setting.
        /// </summary>
        protected virtual string GetLastDataBase()
        {
            return UserContext.Instance.ComparSetting.LastDataBase;
        }

        /// <summary>
        /// 根据指定数据库查询主表数据有效性提示jblrdbvalidtip
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="sortColumnName"></param>
        /// <param name="isAsc"></param>
        /// <param name="limitIndex"></param>
        /// <param name="limitLength"></param>
        public virtual ObservableCollection<ValidTip3> Selectjblrdbvalidtip(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength,
            string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip")
        {
            ObservableCollection<ValidTip3> lstValidData = new ObservableCollection<ValidTip3>();
            StringBuilder sbSql = new StringBuilder();
            var conditions = new List<string>();
            // An empty dqdm or "00" adds no region filter. Otherwise it is a prefix match: "12"
            // gives j.DQDM LIKE '12%'.
            if (!String.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                conditions.Add(string.Format(" j.DQDM LIKE '{0}%' ", EscapeValue(dqdm)));
            }
            // The remaining filters come from the virtual ComboxConditionList, so a subclass can
            // change them for both this listing and the count.
            ComboxConditionList(conditions, jbdm, dwdm, zbdm, changeReason, commentType);

            StringBuilder sbRecords = new StringBuilder();
            // The inner join with schoolinfo drops rows whose DWDM has no XXDM match.
            // Countjblrdbvalidtip has no join, so its total and this listing can differ.
            sbRecords.AppendFormat("select s.XXMC,s.LSGXDM,s.XXLBDM,j.* FROM {0} j JOIN schoolinfo s ON j.DWDM=s.XXDM", QuoteIdentifier(table));
            if (conditions.Count>0)
            {
                sbRecords.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            // Any sort name containing DWMC is replaced by XXMC, the school name column brought in
            // by the join.
            if (!String.IsNullOrEmpty(sortColumnName) && sortColumnName.Contains("DWMC"))
            {
                sortColumnName = "XXMC";
            }
            if (!String.IsNullOrEmpty(sortColumnName))
            {
                // The sort name is backtick-quoted part by part, so "j.ZBDM" becomes `j`.`ZBDM`.
                sbRecords.AppendFormat(" order by {0} {1}", QuoteIdentifier(sortColumnName), isAsc ? "asc" : "desc");
            }
            // MySQL's LIMIT offset,count: limitIndex 40 and limitLength 20 return rows 41 to 60.
            sbRecords.AppendFormat(" limit {0},{1}", limitIndex, limitLength);
            sbSql.Append(sbRecords.ToString());
            ValidTip3 modelValid = null;
            using (DbDataReader dataRead = SqlHelper.DataBaseHelper.ExecuteReader(sbSql.ToString()))
            {
                while (dataRead.Read())
                {
                    // Each reader row carries XXMC, LSGXDM and XXLBDM plus every jblrdbvalidtip
                    // column, and ValidTip3 is built from it.
                    modelValid = new ValidTip3(dataRead);
                    lstValidData.Add(modelValid);
                }
            }
            return lstValidData;
        }

        /// <summary>
        /// This adds a condition keeping units that appear in transregionalschool or in last year's
        /// schoolinfo. The database name from GetLastDataBase is inserted as given.
        /// </summary>
        protected virtual void DWDMInLastDb(List<string> conditions)
        {
            conditions.Add(
                string.Format(
                    "(j.DWDM  IN (SELECT  transregionalschool.XXDM FROM transregionalschool ) OR j.DWDM  IN (SELECT XXDM FROM {0}.schoolinfo))",
                    GetLastDataBase()));
        }

        /// <summary>
        /// 根据指定数据库获取主表数据有效性提示jblrdbvalidtip
        /// <param name="table">在哪张数据库表中查找</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dwdm">单位代码</param>
        /// </summary>
        public int Countjblrdbvalidtip(string dqdm, string jbdm = null, string dwdm = null, string zbdm = null,
            string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip")
        {
            List<string> conditions = new List<string>();
            if (!String.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                conditions.Add(string.Format(" j.DQDM LIKE '{0}%' ", EscapeValue(dqdm)));
            }
            ComboxConditionList(conditions, jbdm, dwdm, zbdm, changeReason, commentType);

            StringBuilder sbRecords = new StringBuilder();
            // The count uses the same condition list as the listing but no join and no LIMIT, so
            // it gives the total across all pages.
            sbRecords.AppendFormat("SELECT count(*) FROM {0} j", QuoteIdentifier(table));
            if (conditions.Count > 0)
            {
                sbRecords.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            return DataBaseHelper.ExecuteScalar<int>(sbRecords.ToString());
        }

        /// <summary>
        /// 组装查询sql的where条件语句
        /// </summary>
        protected void ComboConditions(List<string> conditions, string jbdm = null, string dwdm = null, string zbdm = null,
            string changeReason = null, bool? commentType = null)
        {
            // This builds the same jbdm, dwdm, zbdm and changeReason fragments as
            // ComboxConditionList; JBDM is a substring match, the others exact.
            if (!string.IsNullOrEmpty(jbdm))
            {
                conditions.Add(string.Format(" (j.JBDM like '%{0}%') ", EscapeValue(jbdm)));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" j.dwdm='{0}' ", EscapeValue(dwdm)));
            }
            if (!string.IsNullOrEmpty(zbdm))
            {
                conditions.Add(string.Format(" j.zbdm='{0}' ", EscapeValue(zbdm)));
            }
            if (!string.IsNullOrEmpty(changeReason))
            {
                conditions.Add(string.Format(" j.ChangeReason= '{0}' ", EscapeValue(changeReason)));
            }
            if (commentType != null)
            {
                // Here true means annotated: a reason that does not contain 其他 and is non-empty,
                // or a reason containing 其他 that has a non-empty explanation.
                if (commentType.Value)
                {
                    conditions.Add(string.Format("((j.ChangeReason NOT LIKE '%其他%' AND j.ChangeReason!='' ) OR (j.ChangeReason LIKE '%其他%' AND (j.ChangeExplain!='' AND j.ChangeExplain IS NOT NULL))) "));
                }
                else
                {
                    // False keeps rows whose reason is empty or NULL.
                    conditions.Add(string.Format(" (j.ChangeReason='' OR j.ChangeReason IS NULL) "));
                }
            }
            //else,没有填写原因、原因说明、不认可状态都行
        }


        public DataTable SelectDistinctByShowSwitch(string dqdm, string sortColumnName, bool isAsc,
           string jbdm = null, bool? commentType = null, string dwdm = null, string zbdm = null, string changereason = null)
        {
            string sql = string.Empty;
            var conditions = new List<string>();
            // Only jbdm and commentType become filters. dwdm, zbdm and changereason are checked
            // just for emptiness, to pick which DISTINCT query runs, in that order of priority.
            this.ComboConditions(conditions, jbdm, string.Empty, string.Empty, string.Empty, commentType);
            if (!string.IsNullOrEmpty(dwdm))
            {
                // At least one of dwdm, zbdm or changereason must be non-empty, since sql starts
                // empty and only these branches supply the SELECT.
                sql = "select DISTINCT(j.DWDM),s.XXMC FROM jblrdbvalidtip j JOIN schoolinfo s ON j.DWDM=s.XXDM ";
            }
            else if (!string.IsNullOrEmpty(zbdm))
            {
                sql = "SELECT DISTINCT(j.ZBDM),j.ZBMC from jblrdbvalidtip j";
            }
            else if (!string.IsNullOrEmpty(changereason))
            {
                sql = "SELECT DISTINCT(j.DWDM),j.ChangeReason from jblrdbvalidtip j";
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE j.DQDM LIKE '{0}%'", EscapeValue(dqdm));
            }
            if (conditions.Count > 0)
            {
                // This checks whether the region filter already added WHERE, to choose between "
                // and " and " WHERE ". Example: dwdm "x", dqdm "12", jbdm "j1" gives ... WHERE
                // j.DQDM LIKE '12%' and (j.JBDM like '%j1%').
                if (sql.Contains("WHERE"))
                {
                    sql += string.Format(" and {0}", string.Join(" and ", conditions));
                }
                else
                {
                    sql += string.Format(" WHERE {0}", string.Join(" and ", conditions));
                }
            }
            if (!String.IsNullOrEmpty(sortColumnName))
            {
                sql += string.Format(" order by {0} {1}", QuoteIdentifier(sortColumnName), isAsc ? "asc" : "desc");
            }
            return DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// The escaped text still has to be wrapped in single quotes by the caller, as every use in
        /// this class does.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is trimmed, has its backticks doubled and is wrapped in
            // backticks, so "db.tbl" becomes `db`.`tbl`. A null name throws.
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "`" + parts[i].Trim().Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 检查并创建数据有效性提示的临时表，创建的表包含了完整的主键、索引--necessary! 
        /// </summary>
        public virtual void CreateJblrdbvalidtipTemp()
        {
            // CREATE TABLE ... LIKE copies the columns and indexes of jblrdbvalidtip. The TRUNCATE
            // that follows empties a table left from an earlier run, so the temp table starts
            // empty after every call.
            string createTableSql = "CREATE TABLE IF NOT EXISTS jblrdbvalidtiptemp LIKE jblrdbvalidtip;";
            DataBaseHelper.ExecuteNonQuery(createTableSql);
            createTableSql = "TRUNCATE TABLE  jblrdbvalidtiptemp;";
            DataBaseHelper.ExecuteNonQuery(createTableSql);
        }

        public virtual List<ValidTip3> GetCurrentAndLastYearData(ValidTip3 tipModel, ModelComparedSetting comparedSetting)
        {
            string sql = string.Empty;
            //d1表比较特殊，校舍为专用校舍，只需要根据学校性质代码比较即可，不需要分学校类别
            if (tipModel.JBDM.StartsWith("j1"))
            {
                // The placeholders are: {0} and {1} the JBDM and ZBDM literals, {2} the current
                // column named by ZBDM, {3} last year's column LastZBDM, {4} the current table
                // named by JBDM, and {5}.{6} last year's database and table LastJBDM. Rows are
                // kept only when the two values differ (a NULL on either side fails <>), JGS=1,
                // and ZXXXXDM is empty or equals XXDM. The else query also matches categories:
                // when last year's zxxcfxxlb is 0 the xxlbdm values must be equal, otherwise it
                // must equal the current xxlbdm.
                sql = string.Format(
                    "select cur.DWDM,cur.DQDM,cur.xxlbdm,'{0}' as JBDM,'{1}' AS ZBDM, cur.{2} as CurrentValue,lst.{3} as LastValue from {4} cur,schoolinfo s,{5}.{6} lst where cur.dwdm=s.XXDM and cur.dwdm=lst.dwdm and cur.{2}<>lst.{3} and s.JGS=1 AND (LENGTH(s.ZXXXXDM) = 0 OR s.xxdm = s.ZXXXXDM);",
                    tipModel.JBDM, tipModel.ZBDM, tipModel.ZBDM,
                    tipModel.LastZBDM, tipModel.JBDM, comparedSetting.LastDataBase, tipModel.LastJBDM);
            }
            else
            {
                //2020/5/18增加法人+是否小学附设学前班匹配，因为高标准k1表新增了一个类别
                sql = string.Format(
                    "select cur.DWDM,cur.DQDM,cur.xxlbdm,'{0}' as JBDM,'{1}' AS ZBDM, cur.{2} as CurrentValue,lst.{3} as LastValue from {4} cur,schoolinfo s,{5}.{6} lst where cur.dwdm=s.XXDM and cur.dwdm=lst.dwdm and cur.{2}<>lst.{3} and s.JGS=1 AND (LENGTH(s.ZXXXXDM) = 0 OR s.xxdm = s.ZXXXXDM) and case when lst.zxxcfxxlb = 0 THEN lst.xxlbdm = cur.xxlbdm WHEN lst.zxxcfxxlb <> 0 THEN lst.zxxcfxxlb = cur.xxlbdm and (cur.xxlbdm=cur.zxxcfxxlb or cur.zxxcfxxlb=0) END;",
                    tipModel.JBDM, tipModel.ZBDM, tipModel.ZBDM,
                    tipModel.LastZBDM, tipModel.JBDM, comparedSetting.LastDataBase, tipModel.LastJBDM);
            }

            // Both queries return DWDM, DQDM, xxlbdm, JBDM, ZBDM, CurrentValue and LastValue. Each
            // row becomes a ValidTip3, and no match gives an empty list.
            List<ValidTip3> lstTip = new List<ValidTip3>();
            using (DbDataReader dataRead = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dataRead.Read())
                {
                    lstTip.Add(new ValidTip3(dataRead));
                }
            }
            return lstTip;
        }

        /// <summary>
        /// 本年报、上年报、多年数据数据过滤出来的数据，进行批注
        /// </summary>
        /// <param name="tempTableName">临时表名称</param>
        /// <param name="normalTableName">多年数据表名称</param>
        public virtual void UpdateTempByNormal(string tempTableName, string normalTableName)
        {
            // This multi-table UPDATE matches rows on dwdm, jbdm, zbdm and changetype, so DQDM
            // plays no part. Temp rows with no partner keep their current annotation.
            string sql = string.Format("update {0} temp,{1} normal set temp.ChangeReason=normal.ChangeReason,temp.ChangeExplain=normal.ChangeExplain,temp.State=normal.State where temp.dwdm=normal.dwdm and temp.jbdm=normal.jbdm and temp.zbdm=normal.zbdm and temp.changetype=normal.changetype;", tempTableName, normalTableName);
            DataBaseHelper.ExecuteNonQuery(sql);
            //上面有时候拿到的state是没有被批注的，只是因为重置下拉框将其变为了未批注，但是ChangeReason中有值，所以重置下拉值以后设置ChangeReason=''
            sql = string.Format(
                "update {0} set ChangeReason='' where ChangeReason like '%其他（写明原因）%' and LENGTH(ChangeExplain)=0;",
                tempTableName);
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除某一数据表
        /// </summary>
        /// <param name="tableName"></param>
        public void DropTable(string tableName)
        {
            // The name is inserted as given, without IF EXISTS, so dropping a missing table makes
            // the statement fail.
            string sql = string.Format("DROP TABLE {0};", tableName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 重命名某一数据表
        /// </summary>
        /// <param name="tableOldName"></param>
        /// <param name="tableNewName"></param>
        public virtual void RenameTable(string tableOldName, string tableNewName)
        {
            // Both names are used verbatim, and MySQL rejects the rename if the new name already
            // exists.
            string sql = string.Format("RENAME TABLE {0} TO {1};", tableOldName, tableNewName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 获取时查询条件
        /// </summary>
        protected virtual void ComboxConditionList(List<string> conditions,
          string jbdm = null, string dwdm = null, string zbdm = null,
          string changeReason = null, bool? commentType = null)
        {
            if (!string.IsNullOrEmpty(jbdm))
            {
                conditions.Add(string.Format(" (j.JBDM like '%{0}%') ", EscapeValue(jbdm)));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" j.dwdm='{0}' ", EscapeValue(dwdm)));
            }
            if (!string.IsNullOrEmpty(zbdm))
            {
                conditions.Add(string.Format(" j.zbdm='{0}' ", EscapeValue(zbdm)));
            }
            if (!string.IsNullOrEmpty(changeReason))
            {
                conditions.Add(string.Format(" j.ChangeReason= '{0}' ", EscapeValue(changeReason)));
            }

            if (commentType != null)
            {
                if (commentType.Value)
                {
                    conditions.Add(
                        string.Format(" (LENGTH(j.ChangeReason)>0) "));
                }
                else
                {
                    conditions.Add(
                        string.Format(" (LENGTH(j.ChangeReason)=0) "));
                }
            }
        }

        /// <summary>
        /// 未批注的数据数量
        /// </summary>
        /// <returns></returns>
        public virtual int CountInvalid()
        {
            // This counts rows whose State is non-zero, plus State 0 rows with an empty reason. A
            // NULL reason makes LENGTH(...)=0 NULL, so such State 0 rows are not counted.
            string sql = "SELECT COUNT(*) FROM jblrdbvalidtip WHERE State<>0 OR (State=0 AND LENGTH(ChangeReason)=0);";
            return DataBaseHelper.ExecuteScalar<int>(sql);
        }

        public virtual void CopyJblrdbvalidtipAccordingTransRegionSchool(string tempTableName, string normalTableName)
        {
            // The copy keeps rows whose DWDM is in transregionalschool but not in last year's
            // schoolinfo. jv.* is inserted positionally, so both tables need the same column
            // layout, which a table created LIKE jblrdbvalidtip has.
            string sql = string.Format(
                 "INSERT INTO {0} SELECT jv.* FROM {1} jv JOIN (SELECT DISTINCT xxdm FROM transregionalschool where xxdm not in(select xxdm from {2}.schoolinfo)) tp ON jv.DWDM=tp.xxdm;",
                 tempTableName, normalTableName, GetLastDataBase());
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
    }


}
