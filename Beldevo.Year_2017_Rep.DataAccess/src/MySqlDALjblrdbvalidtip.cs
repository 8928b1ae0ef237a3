/*
 * Reads and writes rows of the jblrdbvalidtip table, keyed by the four codes DWDM, DQDM, JBDM and
 * ZBDM, by building MySQL command text and passing it to SqlHelper.DataBaseHelper. String values
 * are wrapped in quotes after EscapeSql doubles any single quotes. Numeric values are written
 * unquoted through ToString. Names that are put into the text as they stand, such as the table or
 * sort column, first pass CheckSortColumn. The paged list and its count share the filters built by
 * ComboConditions plus a region-code prefix. The distinct lookup reuses only part of those
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.JTableLibUnity;
using Beldevo.Year_2017_Rep.Common;
using Ninject;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    /// <summary>
    /// 数据访问类:jblrdbvalidtip
    /// </summary>
    public class MySqlDALjblrdbvalidtip : IDAL.Ijblrdbvalidtip
    {
        public MySqlDALjblrdbvalidtip() { }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        protected static string EscapeSql(string value)
        {
            // A null value stays null. For example, O'Brien becomes O''Brien, which MySQL reads
            // back as a single quote.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 检查排序列名只由字母、数字、下划线和点组成
        /// </summary>
        private static string CheckSortColumn(string name)
        {
            // Dots are allowed so that qualified names such as j.State pass. An empty name passes
            // unchanged, and a null name throws from the foreach.
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new ArgumentException("排序列名无效", "sortColumnName");
                }
            }
            return name;
        }

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(jblrdbvalidtip model)
        {
            // The column list in strSql1 and the value list in strSql2 grow together and only for
            // non-null fields, so a null property leaves its column out of the insert. Every entry
            // ends with a comma.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.DWDM != null)
            {
                strSql1.Append("DWDM,");
                strSql2.Append("'" + EscapeSql(model.DWDM) + "',");
            }
            if (model.DQDM != null)
            {
                strSql1.Append("DQDM,");
                strSql2.Append("'" + EscapeSql(model.DQDM) + "',");
            }
            if (model.JBDM != null)
            {
                strSql1.Append("JBDM,");
                strSql2.Append("'" + EscapeSql(model.JBDM) + "',");
            }
            if (model.ZBDM != null)
            {
                strSql1.Append("ZBDM,");
                strSql2.Append("'" + EscapeSql(model.ZBDM) + "',");
            }
            if (model.ZBMC != null)
            {
                strSql1.Append("ZBMC,");
                strSql2.Append("'" + EscapeSql(model.ZBMC) + "',");
            }

            // Numeric fields are written without quotes, so a LastValue of 12.5 becomes 12.5 in
            // the value list.
            if (model.LastValue != null)
            {
                strSql1.Append("LastValue,");
                strSql2.Append("" + model.LastValue + ",");
            }
            if (model.CurrentValue != null)
            {
                strSql1.Append("CurrentValue,");
                strSql2.Append("" + model.CurrentValue + ",");
            }
            if (model.ZengJian != null)
            {
                strSql1.Append("ZengJian,");
                strSql2.Append("" + model.ZengJian + ",");
            }
            if (model.ChangeType != null)
            {
                strSql1.Append("ChangeType,");
                strSql2.Append("" + model.ChangeType + ",");
            }
            if (model.ChangeReason != null)
            {
                strSql1.Append("ChangeReason,");
                strSql2.Append("'" + EscapeSql(model.ChangeReason) + "',");
            }
            if (model.ChangeExplain != null)
            {
                strSql1.Append("ChangeExplain,");
                strSql2.Append("'" + EscapeSql(model.ChangeExplain) + "',");
            }
            if (model.State != null)
            {
                strSql1.Append("State,");
                strSql2.Append("" + model.State + ",");
            }
            strSql.Append("insert into jblrdbvalidtip(");
            // At least one field must be non-null. With all fields null, Length is 0, so
            // Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            // True means ExecuteNonQuery reported at least one affected row.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(jblrdbvalidtip model)
        {
            // Only ChangeReason, ChangeExplain and State are set, and the four key codes pick the
            // row. A null reason or explanation writes SQL null, while a null State leaves that
            // column unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update jblrdbvalidtip set ");
            
            if (model.ChangeReason != null)
            {
                strSql.Append("ChangeReason='" + EscapeSql(model.ChangeReason) + "',");
            }
            else
            {
                strSql.Append("ChangeReason= null ,");
            }
            if (model.ChangeExplain != null)
            {
                strSql.Append("ChangeExplain='" + EscapeSql(model.ChangeExplain) + "',");
            }
            else
            {
                strSql.Append("ChangeExplain= null ,");
            }
            if (model.State != null)
            {
                strSql.Append("State=" + model.State + ",");
            }
            // The text always ends with a comma here, because the ChangeExplain branch always
            // appends one. The last comma is therefore the trailing separator, so "State=1,"
            // becomes "State=1".
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // A null key concatenates as an empty string, so it gives DWDM='' and matches only
            // rows with an empty code.
            strSql.Append(" where DWDM='" + EscapeSql(model.DWDM) + "' and DQDM='" + EscapeSql(model.DQDM) + "' and JBDM='" + EscapeSql(model.JBDM) + "' and ZBDM='" + EscapeSql(model.ZBDM) + "' ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());

            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Deletes every row of one unit. With a JBDM, only that JBDM's rows are deleted, and an
        /// empty JBDM is treated as none. Returns true when at least one row is removed.
        /// </summary>
        public bool DeleteByDWDM(string DWDM, string JBDM = null)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from jblrdbvalidtip ");
            strSql.Append(" where DWDM='" + EscapeSql(DWDM) + "' ");
            if (!string.IsNullOrEmpty(JBDM))
            {
                strSql.Append(" and JBDM='" + EscapeSql(JBDM) + "' ");
            }
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string DWDM, string DQDM, string JBDM, string ZBDM)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from jblrdbvalidtip ");
            // All four keys must match exactly, so at most the rows sharing that whole key are
            // removed.
            strSql.Append(" where DWDM='" + EscapeSql(DWDM) + "' and DQDM='" + EscapeSql(DQDM) + "' and JBDM='" + EscapeSql(JBDM) + "' and ZBDM='" + EscapeSql(ZBDM) + "' ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public jblrdbvalidtip GetModel(string DWDM, string DQDM, string JBDM, string ZBDM)
        {
            // Selects exactly the twelve columns that DataRowToModel reads. Only the first row of
            // the first table is converted, and null is returned when nothing matches.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" DWDM,DQDM,JBDM,ZBDM,ZBMC,LastValue,CurrentValue,ZengJian,ChangeType,ChangeReason,ChangeExplain,State ");
            strSql.Append(" from jblrdbvalidtip ");
            strSql.Append(" where DWDM='" + EscapeSql(DWDM) + "' and DQDM='" + EscapeSql(DQDM) + "' and JBDM='" + EscapeSql(JBDM) + "' and ZBDM='" + EscapeSql(ZBDM) + "' ");

            jblrdbvalidtip model = new jblrdbvalidtip();
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public jblrdbvalidtip DataRowToModel(DataRow row)
        {
            // A null row gives an empty model, not null.
            jblrdbvalidtip model = new jblrdbvalidtip();
            if (row != null)
            {
                // A database NULL arrives as DBNull, not null, so these checks pass and ToString
                // gives "". Text fields then become an empty string, while numeric fields are
                // skipped by the != "" test and stay unset.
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
                if (row["LastValue"] != null && row["LastValue"].ToString() != "")
                {
                    // Text that is not a number makes Parse throw FormatException.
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
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // strWhere is condition text without the where keyword. It must not be null, because
            // Trim is called on it, and blank text counts every row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM jblrdbvalidtip ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql.ToString());
            // A null scalar gives 0. Otherwise the count is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string DWDM, string DQDM, string JBDM, string ZBDM)
        {
            // Returns true when at least one row matches all four keys. A null scalar gives false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from jblrdbvalidtip ");
            strSql.Append(" where DWDM='" + EscapeSql(DWDM) + "' and DQDM='" + EscapeSql(DQDM) + "' and JBDM='" + EscapeSql(JBDM) + "' and ZBDM='" + EscapeSql(ZBDM) + "' ");
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql.ToString());
            if (obj == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(obj) > 0;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Unlike GetRecordCount, a null or whitespace strWhere is accepted here and returns
            // every row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DWDM,DQDM,JBDM,ZBDM,ZBMC,LastValue,CurrentValue,ZengJian,ChangeType,ChangeReason,ChangeExplain,State ");
            strSql.Append(" FROM jblrdbvalidtip ");
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
        }
        #endregion  BasicMethod
        /// <summary>
        /// Returns one page of rows joined to schoolinfo on DWDM = XXDM, so each item also carries
        /// XXMC, LSGXDM and XXLBDM, and rows without a matching school are left out. The table
        /// argument passes through CheckSortColumn, so only letters, digits, underscores and dots
        /// are accepted.
        /// </summary>
        public ObservableCollection<jblrdbvalidtip> Selectjblrdbvalidtip(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip")
        {
            ObservableCollection<jblrdbvalidtip> datas = new ObservableCollection<jblrdbvalidtip>();
            StringBuilder strSql = new StringBuilder();
            List<string> conditions = new List<string>();
            // ComboConditions fills the list first. The region prefix, if any, is appended after
            // those filters, and all of them are joined with and.
            ComboConditions(conditions, jbdm, dwdm, zbdm, changeReason, commentType);
            StringBuilder sqlWhere = new StringBuilder();
            sqlWhere.AppendFormat(@"select s.XXMC,s.LSGXDM,s.XXLBDM,j.* FROM {0} j JOIN schoolinfo s ON j.DWDM=s.XXDM", CheckSortColumn(table));
            // "00" or an empty code applies no region limit. Any other code is a prefix match, so
            // "1301" gives j.DQDM LIKE '1301%'.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                conditions.Add(string.Format(" j.DQDM LIKE '{0}%' ", EscapeSql(dqdm)));
            }
            if (conditions.Count > 0)
            {
                sqlWhere.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            // Any sort name containing DWMC is replaced by XXMC, the school name taken from the
            // join.
            if (!string.IsNullOrEmpty(sortColumnName) && sortColumnName.Contains("DWMC"))
            {
                sortColumnName = "XXMC";
            }
            if (!string.IsNullOrEmpty(sortColumnName))
            {
                // The bool fixes the direction to asc or desc, so only the column name needs
                // checking.
                sqlWhere.AppendFormat(" order by {0} {1}", CheckSortColumn(sortColumnName), isAsc ? "asc" : "desc");
            }
            // This is MySQL LIMIT offset,count. For example, limitIndex 20 with limitLength 10
            // returns rows 21 to 30 of the sorted result.
            sqlWhere.AppendFormat(" limit {0},{1}", limitIndex, limitLength); 
            strSql.Append(sqlWhere.ToString());

            // Each row is turned into an item through the jblrdbvalidtip reader constructor. An
            // empty page gives an empty collection.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    datas.Add(new jblrdbvalidtip(reader));
                }
            }

            return datas;
        }

        /// <summary>
        /// Applies the same ComboConditions and region prefix as Selectjblrdbvalidtip, but it
        /// counts the table alone, with no schoolinfo join, sort or limit.
        /// </summary>
        public int Countjblrdbvalidtip(string dqdm, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip")
        {
            ObservableCollection<jblrdbvalidtip> datas = new ObservableCollection<jblrdbvalidtip>();
            var conditions = new List<string>();
            ComboConditions(conditions, jbdm, dwdm, zbdm, changeReason, commentType);
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(@"SELECT count(*) FROM {0} j", CheckSortColumn(table));
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                conditions.Add(string.Format(" j.DQDM LIKE '{0}%' ", EscapeSql(dqdm)));
            }
            if (conditions.Count > 0)
            {
                strSql.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }

        /// <summary>
        /// Appends one condition string per given filter to the caller's list. An empty string or a
        /// null commentType adds nothing. jbdm matches anywhere inside JBDM, so "03" matches
        /// "1030", while dwdm, zbdm and changeReason must match exactly.
        /// </summary>
        protected void ComboConditions(List<string> conditions, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null)
        {
            // 基本信息
            if (!string.IsNullOrEmpty(jbdm))
                conditions.Add(string.Format(" (j.JBDM like '%{0}%') ", EscapeSql(jbdm)));
            if (!string.IsNullOrEmpty(dwdm))
                conditions.Add(string.Format(" j.dwdm='{0}' ", EscapeSql(dwdm)));
            if (!string.IsNullOrEmpty(zbdm))
                conditions.Add(string.Format(" j.zbdm='{0}' ", EscapeSql(zbdm)));
            if (!string.IsNullOrEmpty(changeReason))
                conditions.Add(string.Format(" j.ChangeReason= '{0}' ", EscapeSql(changeReason)));
            // True keeps rows with a non-empty reason that does not contain 其他, plus rows whose
            // reason contains 其他 and whose ChangeExplain is non-empty. False keeps rows whose
            // reason is empty or NULL. A row with reason 其他 and an empty explanation matches
            // neither value.
            if (commentType.HasValue)
            {
                if (commentType.Value)
                {
                    //已评论  
                    conditions.Add(string.Format("((j.ChangeReason NOT LIKE '%其他%' AND j.ChangeReason!='' ) OR (j.ChangeReason LIKE '%其他%' AND (j.ChangeExplain!='' AND j.ChangeExplain IS NOT NULL))) "));
                }
                else
                {
                    //未评论
                    conditions.Add(string.Format(" (j.ChangeReason='' OR j.ChangeReason IS NULL) "));
                }
            }
        }

        /// <summary>
        /// Returns distinct value lists. A non-empty dwdm selects unit codes with school names,
        /// otherwise zbdm selects ZBDM/ZBMC pairs, otherwise changereason selects DWDM/ChangeReason
        /// pairs. These three arguments are only tested for emptiness and never filter rows.
        /// </summary>
        public DataTable SelectDistinctByShowSwitch(string dqdm, string sortColumnName, bool isAsc, string jbdm = null, bool? commentType = null, string dwdm = null, string zbdm = null, string changereason = null)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> conditions = new List<string>();
            // Only jbdm and commentType become conditions. The other filters are passed as empty
            // strings, so they add nothing.
            ComboConditions(conditions, jbdm, string.Empty, string.Empty, string.Empty, commentType);

            if (!string.IsNullOrEmpty(dwdm))
            {
                strSql.Append(@"select DISTINCT(j.DWDM),s.XXMC FROM jblrdbvalidtip j JOIN schoolinfo s ON j.DWDM=s.XXDM ");
            }
            else if (!string.IsNullOrEmpty(zbdm))
            {
                strSql.Append(@"SELECT DISTINCT(j.ZBDM),j.ZBMC from jblrdbvalidtip j");
            }
            else if (!string.IsNullOrEmpty(changereason))
            {
                strSql.Append(@"SELECT DISTINCT(j.DWDM),j.ChangeReason from jblrdbvalidtip j");
            }
            // 地区代码条件
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // A real region code keeps its subtree through a prefix match.
                strSql.AppendFormat(" WHERE j.DQDM LIKE '{0}%'", EscapeSql(dqdm));
            }
            else
            {
                // For "00" this writes DQDM NOT LIKE '00', which drops only the code "00" itself.
                // A null or empty code writes NOT LIKE '' and drops only empty codes.
                strSql.AppendFormat(" WHERE j.DQDM NOT LIKE '{0}'", EscapeSql(dqdm));
            }

            if (conditions.Count > 0)
            {
                // A WHERE clause always exists by this point, so the extra conditions are attached
                // with and.
                strSql.AppendFormat("and {0}", string.Join(" and ", conditions));
            }

            // 排序条件
            if (!string.IsNullOrEmpty(sortColumnName))
            {
                // The column name is checked by CheckSortColumn, and the bool fixes the direction.
                strSql.AppendFormat(" order by {0} {1}", CheckSortColumn(sortColumnName), isAsc ? "asc" : "desc");
            }

            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
        }
    }
}
