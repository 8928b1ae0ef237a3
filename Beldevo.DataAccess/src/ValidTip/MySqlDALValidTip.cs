/*
 * Reads and writes rows of the validtip table, where a row is found by DWDM, ZXXCFXXLB, GJCF,
 * Reserved and FormulaID together. Every statement is SQL text built by concatenation, with text
 * values passed through Escape and table names through QuoteIdentifier, and all of it is run
 * through SqlHelper.DataBaseHelper. UpdateModelValidtipList brings the stored rows for one DWDM in
 * line with a submitted list inside one transaction: it loads the existing rows, matches each
 * model against them, then deletes, updates or inserts, and finally deletes stored rows the list
 * did not match. The query methods return pages and counts under optional filters. SelectDQ and
 * SelectDistinctDW combine rows with DWOption 0, named from schoolinfo, and rows with DWOption 1,
 * named from regioninfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Data.SQLite;
using Beldevo.DataAccess.Helper;
using log4net;
using IxvoLia.Unity;

namespace Beldevo.DataAccess.ValidTip
{
    public class MySqlDALValidTip : IDALValidTip
    {
        /// <summary>
        /// Each instance has its own logger; the update path logs caught exceptions at Debug level
        /// before rethrowing them.
        /// </summary>
        public ILog Loger = log4net.LogManager.GetLogger("MySqlDALValidTip");

        /// <summary>
        /// Doubles backslashes, then single quotes, so a\'b becomes a\\''b. A null input returns
        /// null, and a null inside a concatenation adds nothing, so a null key ends up as ''. The
        /// method is virtual so a subclass can change the rules.
        /// </summary>
        protected virtual string Escape(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Splits on dots and quotes each part in backticks, doubling any backtick inside, so
        /// db1.validtip becomes `db1`.`validtip`.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.Join(".", name.Split('.').Select(p => "`" + p.Replace("`", "``") + "`").ToArray());
        }

        #region 单条记录操作
        /// <summary>
        /// Builds the column list and the value list side by side so their positions always match.
        /// Text columns are added only when not null (FormulaID also only when not empty), so an
        /// omitted column takes whatever the table gives it. Numeric fields are always written,
        /// unquoted, through ToString. Because these numeric fields are always present, neither
        /// list is ever empty when its trailing comma is removed. Returns true if at least one row
        /// was affected.
        /// </summary>
        private bool AddSql(ModelValidtip model, DbTransaction sqlTrans)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            if (model.DWDM != null)
            {
                strSql1.Append("DWDM,");
                strSql2.Append("'" + Escape(model.DWDM) + "',");
            }
            strSql1.Append("ZXXCFXXLB,");
            strSql2.Append("" + model.ZXXCFXXLB + ",");
            strSql1.Append("GJCF,");
            strSql2.Append("" + model.GJCF + ",");
            strSql1.Append("Reserved,");
            strSql2.Append("" + model.Reserved + ",");
            if (model.FormulaID != null && model.FormulaID != "")
            {
                strSql1.Append("FormulaID,");
                strSql2.Append("'" + Escape(model.FormulaID) + "',");
            }
            strSql1.Append("DWOption,");
            strSql2.Append("" + model.DWOption + ",");
            if (model.DQDM != null)
            {
                strSql1.Append("DQDM,");
                strSql2.Append("'" + Escape(model.DQDM) + "',");
            }
            if (model.Formula != null)
            {
                strSql1.Append("Formula,");
                strSql2.Append("'" + Escape(model.Formula) + "',");
            }
            strSql1.Append("FType,");
            strSql2.Append("" + model.FType + ",");
            if (model.JBDM != null)
            {
                strSql1.Append("JBDM,");
                strSql2.Append("'" + Escape(model.JBDM) + "',");
            }
            if (model.TipContent != null)
            {
                strSql1.Append("TipContent,");
                strSql2.Append("'" + Escape(model.TipContent) + "',");
            }
            if (model.Fresult != null)
            {
                strSql1.Append("Fresult,");
                strSql2.Append("'" + Escape(model.Fresult) + "',");
            }
            strSql1.Append("DYOption,");
            strSql2.Append("" + model.DYOption + ",");
            if (model.ERRORINFO != null)
            {
                strSql1.Append("ERRORINFO,");
                strSql2.Append("'" + Escape(model.ERRORINFO) + "',");
            }
            if (model.CELLField != null)
            {
                strSql1.Append("CELLField,");
                strSql2.Append("'" + Escape(model.CELLField) + "',");
            }
            strSql.Append("insert into validtip(");
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // The statement runs inside the given transaction.
            int ret = SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString());
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Overwrites every non-key column of the row with the given key. Unlike AddSql, a null
        /// text field is written as SQL null instead of being left out.
        /// </summary>
        private bool UpdateSql(ModelValidtip model, DbTransaction sqlTrans)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update validtip set ");
            strSql.Append("DWOption=" + model.DWOption + ",");
            if (model.DQDM != null)
            {
                strSql.Append("DQDM='" + Escape(model.DQDM) + "',");
            }
            else
            {
                strSql.Append("DQDM= null ,");
            }
            if (model.Formula != null)
            {
                strSql.Append("Formula='" + Escape(model.Formula) + "',");
            }
            else
            {
                strSql.Append("Formula= null ,");
            }
            strSql.Append("FType=" + model.FType + ",");
            if (model.JBDM != null)
            {
                strSql.Append("JBDM='" + Escape(model.JBDM) + "',");
            }
            else
            {
                strSql.Append("JBDM= null ,");
            }
            if (model.TipContent != null)
            {
                strSql.Append("TipContent='" + Escape(model.TipContent) + "',");
            }
            else
            {
                strSql.Append("TipContent= null ,");
            }
            if (model.Fresult != null)
            {
                strSql.Append("Fresult='" + Escape(model.Fresult) + "',");
            }
            else
            {
                strSql.Append("Fresult= null ,");
            }
            strSql.Append("DYOption=" + model.DYOption + ",");
            if (model.ERRORINFO != null)
            {
                strSql.Append("ERRORINFO='" + Escape(model.ERRORINFO) + "',");
            }
            else
            {
                strSql.Append("ERRORINFO= null ,");
            }
            if (model.CELLField != null)
            {
                strSql.Append("CELLField='" + Escape(model.CELLField) + "',");
            }
            else
            {
                strSql.Append("CELLField= null ,");
            }
            // Removes the comma after the last assignment, because every branch above ends its
            // piece with a comma.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // The WHERE clause matches all five key fields; a null DWDM or FormulaID becomes ''
            // through Escape and string concatenation.
            strSql.Append(" where DWDM='" + Escape(model.DWDM) + "' and ZXXCFXXLB=" + model.ZXXCFXXLB + " and GJCF=" + model.GJCF + " and Reserved=" + model.Reserved + " and FormulaID='" + Escape(model.FormulaID) + "' ;");
            int ret = SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString());
            if (ret > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes the single row identified by all five key fields, inside the caller's
        /// transaction.
        /// </summary>
        private bool DeleteSql(string DWDM, int ZXXCFXXLB, int GJCF, int Reserved, string FormulaID, DbTransaction sqlTrans)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from validtip ");
            strSql.Append(" where DWDM='" + Escape(DWDM) + "' and ZXXCFXXLB=" + ZXXCFXXLB + " and GJCF=" + GJCF + " and Reserved=" + Reserved + " and FormulaID='" + Escape(FormulaID) + "' ;");
            int ret = SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString());
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Runs with no transaction and no database prefix; the null dataDBName counts as empty in
        /// Delete.
        /// </summary>
        public bool DeleteByDWDM(string DWDM)
        {
            return Delete(null, DWDM, null);
        }
        /// <summary>
        /// 根据条件删除验证信息
        /// </summary>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName))
            {
                dataDBName = QuoteIdentifier(dataDBName) + ".";
            }

            string strSql = string.Format("delete from {1}validtip where  DWDM = '{0}'", Escape(dwdm), dataDBName);

            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql) > 0;
            }
        }
        #endregion
        /// <summary>
        /// 更新验证信息
        /// </summary>
        public bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip)
        {
            // An empty list succeeds at once without touching the database.
            if (__ModelValidtip.Count == 0)
            { return true; }
            // The snapshot holds only rows whose DWDM equals the first model's, so a model with a
            // different DWDM never finds a match and counts as new.
            DataTable dt = GetCachedTable(__ModelValidtip[0].DWDM);
            string rowFilter;

            bool bRemove;
            bool result = true;
            // The connection comes from ConnectionManager and is disposed when the using block
            // ends, whether or not the transaction commits.
            using (ConnectionBase sqlCon = ConnectionManager.Instance.Pop())
            {
                if (sqlCon.State != ConnectionState.Open)
                {
                    sqlCon.Open();
                }
                // Every delete, update and insert below uses this transaction, and nothing is
                // committed until the loop and the removal of leftover rows both finish.
                DbTransaction sqlTrans = sqlCon.BeginTransaction();
                try
                {
                    foreach (ModelValidtip model in __ModelValidtip)
                    {
                        // The filter is evaluated in memory by DataTable.Select, not by the
                        // database, and receives the key values without Escape.
                        rowFilter = string.Format("DWDM='{0}' and FormulaID='{1}' and ZXXCFXXLB={2} and GJCF={3} and Reserved={4}", model.DWDM, model.FormulaID, model.ZXXCFXXLB, model.GJCF, model.Reserved);
                        ModelValidtip removerow;
                        // A match is also removed from dt, so after the loop dt holds only stored
                        // rows that no submitted model matched.
                        bRemove = CheckRemoveForTipInfoExists(dt, rowFilter, out removerow);
                        // A model that passed (Check true) and has a stored row causes that row to
                        // be deleted, and nothing else is done for it.
                        if ((model.Check && bRemove))
                        {
                            DeleteSql(model.DWDM, model.ZXXCFXXLB, model.GJCF, model.Reserved, model.FormulaID, sqlTrans);
                            continue;
                        }
                        if (model.Check == false)
                        {
                            if (bRemove)
                            {
                                // An unchecked model with a stored row takes over the stored
                                // TipContent. If that text has 4 or more characters (for example
                                // abcd), the model is marked as checked, so it no longer makes
                                // result false, and the row is then updated.
                                model.TipContent = removerow.TipContent;
                                if (model.TipContent.Length >= 4)
                                {
                                    model.Check = true;
                                }
                                try
                                {
                                    UpdateSql(model, sqlTrans);
                                }
                                catch (Exception ex)
                                {
                                    Loger.Debug(ex);
                                    throw;
                                }
                            }
                        }
                        // An unchecked model with no stored row is inserted; a checked model with
                        // no stored row causes no write at all.
                        if (!model.Check && !bRemove)
                        {
                            try
                            {
                                AddSql(model, sqlTrans);
                            }
                            catch (Exception ex)
                            {
                                Loger.Debug(ex);
                                throw;
                            }
                        }
                        // The method returns false if any model is still unchecked after the steps
                        // above, even though its writes are committed.
                        if (!model.Check)
                        {
                            result = false;
                        }
                    }

                    // Deletes stored rows for this DWDM that no model in the list matched, reading
                    // each key column from the snapshot.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string DWDM = dt.Rows[i]["DWDM"].ToString();
                        short ZXXCFXXLB = dt.Achieve<short>(i, "ZXXCFXXLB");
                        short GJCF = dt.Achieve<short>(i, "GJCF");
                        int Reserved = dt.Achieve<int>(i, "Reserved");
                        string FormulaID = dt.Achieve<string>(i, "FormulaID");
                        DeleteSql(DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, sqlTrans);
                    }
                    sqlTrans.Commit();
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    sqlTrans.Rollback();
                    sqlCon.Close();
                    throw ex;
                }
            }
            return result;
        }

        /// <summary>
        /// Despite the CacheKey name, the SQL runs on every call and returns a new table with the
        /// key columns and tipContent for one DWDM.
        /// </summary>
        protected virtual DataTable GetCachedTable(string DWDM)
        {
            string CacheKey = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}'", Escape(DWDM));
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, CacheKey);
        }

        /// <summary>
        /// Returns true if any row in dt matches the filter. Every matching row is converted and
        /// removed from dt, and row is set to the last one converted, or null when nothing matched.
        /// </summary>
        public bool CheckRemoveForTipInfoExists(DataTable dt, string rowFilter, out ModelValidtip row)
        {
            row = null;
            DataRow[] drs = dt.Select(rowFilter);
            if (drs != null && drs.Length > 0)
            {
                foreach (var dr in drs)
                {
                    row = new ModelValidtip(dr);
                    dt.Rows.Remove(dr);
                }
                return true;
            }
            return false;
        }


        public bool UpdateTipContent(ModelValidtip item, string newTipContent)
        {
            // Only TipContent changes, outside any transaction; ZXXCFXXLB is compared as a quoted
            // value while the other numeric keys are not. Returns true if any row changed.
            string strSql = string.Format("UPDATE validtip SET TipContent='{5}' where DWDM='{0}' and ZXXCFXXLB='{1}' and GJCF={2} and Reserved={3} and FormulaID='{4}'",
                Escape(item.DWDM), item.ZXXCFXXLB, item.GJCF, item.Reserved, Escape(item.FormulaID), Escape(newTipContent));
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql) > 0;
        }

        /// <summary>
        /// 根据ZXXCFXXLB（最小错误信息类别）,GJCF(过检查复)，FType，Reserved字段查询
        /// </summary>
        public ObservableCollection<ModelValidtip> Select(string dwdm,
            string sortColumnName,
            bool isAsc,
            int limitIndex,
            int limitLength,
            int? zxxcfxxlb = null,
            int? gjcf = null,
            int? ftype = null,
            int? Reserved = null,
            string table = "validtip"
             )
        {
            ObservableCollection<ModelValidtip> _list = new ObservableCollection<ModelValidtip>();
            StringBuilder strSql = new StringBuilder();
            // The text starts at " * FROM" and is passed to SqlStringHelper.BuildPageSql with the
            // sort and paging values; the table name is quoted, so a dotted name refers to a table
            // in another database.
            strSql.AppendFormat(" * FROM {1} where DWDM='{0}'", Escape(dwdm), QuoteIdentifier(table));

            // Each filter that has a value adds an AND clause and a null one leaves that column
            // open; Count applies the same clauses, so its total covers the same rows as the
            // pages.
            if (zxxcfxxlb.HasValue)
            {
                strSql.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            }
            if (gjcf.HasValue)
            {
                strSql.AppendFormat(" and gjcf={0} ", gjcf);
            }
            if (ftype.HasValue)
            {
                strSql.AppendFormat(" and FType={0} ", ftype);
            }
            if (Reserved.HasValue)
            {
                strSql.AppendFormat(" and Reserved={0} ", Reserved);
            }
            BuildPageSql(sortColumnName, isAsc, limitIndex, limitLength, strSql);

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    _list.Add(new ModelValidtip(dr));
                }
            }
            return _list;
        }

        /// <summary>
        /// Converts isAsc into the asc or desc word that SqlStringHelper.BuildPageSql receives.
        /// </summary>
        private void BuildPageSql(string sortColumnName, bool isAsc, int limitIndex, int limitLength, StringBuilder sb)
        {
            SqlStringHelper.BuildPageSql(limitIndex, limitLength, sortColumnName, isAsc ? "asc" : "desc", sb);
        }
        public int Count(string dwdm,
            int? zxxcfxxlb = null,
            int? gjcf = null,
            int? ftype = null,
            int? Reserved = null,
            string table = "validtip")
        {
            StringBuilder strSql = new StringBuilder();
            // Uses the same table quoting and DWDM condition as Select and reads the single count
            // value as an int.
            strSql.AppendFormat("SELECT count(*) FROM {1} where DWDM='{0}'", Escape(dwdm), QuoteIdentifier(table));

            if (zxxcfxxlb.HasValue)
            {
                strSql.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            }
            if (gjcf.HasValue)
            {
                strSql.AppendFormat(" and gjcf={0} ", gjcf);
            }
            if (ftype.HasValue)
            {
                strSql.AppendFormat(" and FType={0} ", ftype);
            }
            if (Reserved.HasValue)
            {
                strSql.AppendFormat(" and Reserved={0} ", Reserved);
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }
        /// <summary>
        /// 根据地区代码分类查询对象
        /// </summary>
        public ObservableCollection<ModelValidtip> SelectDQ(string dqdm, string sortColumnName,
              bool isAsc,
              int limitIndex,
              int limitLength,
              string[] jbdms = null,
              string FormulaID = null,
              string dwdm = null,
              int? ftype = null,
              string table = "validtip")
        {
            ObservableCollection<ModelValidtip> _list = new ObservableCollection<ModelValidtip>();
            StringBuilder strSql = new StringBuilder();
            List<string> conditions = new List<string>();

            // The shared filters are gathered first, and the DQDM prefix is added afterwards, so
            // both end up in one WHERE joined by and.
            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype);
            StringBuilder strTemp=new StringBuilder ();
            strTemp.Append ("select * FROM validtip ");
            if (!string.IsNullOrEmpty(dqdm))
            {
                // A prefix match: dqdm 12 selects every DQDM starting with 12, with % added after
                // escaping.
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", Escape(dqdm)));
            }
            if (conditions.Count > 0)
            {
                strTemp.AppendFormat("WHERE {0}", string.Join(" and ", conditions));
            }
            StringBuilder tmpSql_DW = new StringBuilder();
            // Rows with DWOption 0 take their unit name from schoolinfo (DWDM = XXDM) and their
            // region name from regioninfo, so a row lacking either match is left out by the inner
            // joins.
            tmpSql_DW.AppendFormat("SELECT v.*,s.XXMC AS DWMC,r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=0 ", strTemp.ToString());

            StringBuilder tmpSql_DQ = new StringBuilder();
            // Rows with DWOption 1 use the region name as DWMC, Reserved as LSGXDM and 0 for the
            // two school codes, so both branches have the columns that UNION ALL needs.
            tmpSql_DQ.AppendFormat("SELECT v.*,r.DQMC AS DWMC,r.DQMC,v.Reserved AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM FROM ({0}) AS v  JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=1  ", strTemp.ToString());

            strSql.Append("select * from ( ");
          
            strSql.Append(tmpSql_DW.ToString());
            strSql.Append(" UNION ALL ");
            strSql.Append(tmpSql_DQ.ToString());
            strSql.Append(" ) as t");
            if (!string.IsNullOrEmpty(sortColumnName) )
            {
                // The sort is applied to the combined result; the column name is backtick-quoted
                // and left out entirely when empty.
                strSql.AppendFormat(" order by {0} {1}",QuoteIdentifier(sortColumnName),isAsc?"asc":"desc" );
            }
            // offset,count form: limitIndex 20 and limitLength 10 return the 21st to 30th combined
            // rows.
            strSql.AppendFormat(" limit {0},{1}",limitIndex ,limitLength );
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    _list.Add(new ModelValidtip(dr));
                }
            }
            return _list;
        }
        public int CountDQ(string dqdm,
              string[] jbdms = null,
              string FormulaID = null,
              string dwdm = null,
              int? ftype = null,
            string table = "validtip")
        {
            // Counts validtip rows under the same filters as the inner query of SelectDQ, but
            // without its joins or DWOption branches.
            List<string> conditions = new List<string>();

            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT count(*) FROM validtip ");
            if (!string.IsNullOrEmpty(dqdm))
            {
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", Escape(dqdm)));
            }
            if (conditions.Count > 0)
            {
                strSql.AppendFormat("WHERE {0}",  string.Join(" and ", conditions));
            }
            
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString());
        }

        /// <summary>
        /// Appends filter fragments that callers join with and. Each jbdms entry becomes a
        /// contains-match on JBDM, and all of them are ORed in one group, so {a, b} gives ( (JBDM
        /// like '%a%') OR (JBDM like '%b%') ). FormulaID and dwdm are added only when not empty,
        /// and ftype only when it has a value.
        /// </summary>
        private void ComboConditions(List<string> conditions, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null)
        {
            if (jbdms != null) 
            {
                var jbs = new List<string>();
                foreach(var q in jbdms)
                {
                    jbs.Add(    string.Format(" (JBDM like '%{0}%') ",Escape(q)));
                }
                conditions.Add(string.Format("( {0} )",string.Join(" OR ", jbs)));
            }
            if (!string.IsNullOrEmpty(FormulaID))
            {
                conditions.Add(string.Format(" FormulaID='{0}' ", Escape(FormulaID)));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" dwdm='{0}' ", Escape(dwdm)));
            }
            if (ftype != null)
            {
                conditions.Add(string.Format(" FType={0} ", ftype.Value));
            }
        }

        /// <summary>
        /// 按学校或者地区的方式返回不重复的单位代码
        /// </summary>
        public DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = null)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> conditions = new List<string>();

            // An empty dwdm adds no DWDM condition, so only jbdms and ftype can narrow the result.
            ComboConditions(conditions, jbdms, null, string.Empty, ftype);
            
            StringBuilder tmpSql_DW = new StringBuilder();
            tmpSql_DW.Append("SELECT v.DWDM,s.XXMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=0 ");
            // Unit rows are filtered by the DQDM prefix; a null dqdm escapes to nothing and LIKE
            // '%' keeps every non-null DQDM.
            tmpSql_DW.AppendFormat(" AND DQDM LIKE '{0}%'", Escape(dqdm));
            if (conditions.Count > 0)
            {
                tmpSql_DW.AppendFormat("and {0}", string.Join(" and ", conditions));
            }
            tmpSql_DW.Append(" ) AS v  JOIN schoolinfo s ON v.DWDM=s.XXDM ");

            StringBuilder tmpSql_DQ = new StringBuilder();
            tmpSql_DQ.Append("SELECT v.DWDM,r.DQMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=1 ");
            // Region rows are filtered by a DWDM prefix and joined to regioninfo on DWDM = DQDM,
            // because in these rows DWDM holds a region code.
            tmpSql_DQ.AppendFormat(" AND DWDM LIKE '{0}%'", Escape(dqdm));
            if (conditions.Count > 0)
            {
                tmpSql_DQ.AppendFormat("and {0}", string.Join(" and ", conditions));
            }
            tmpSql_DQ.Append(") AS v  JOIN regioninfo r ON v.DWDM=r.DQDM ");

            strSql.Append(tmpSql_DW.ToString());
            strSql.Append(" UNION ALL ");
            strSql.Append(tmpSql_DQ.ToString());//返回结果DWDM有可能会取到地区代码的值
            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
        }
        /// <summary>
        /// 根据地区代码查询不重复的公式ID
        /// </summary>
        public DataTable SelectDistinctFormula(string dqdm, string[] jbdms = null, int? ftype=null)
        {
            StringBuilder strSql = new StringBuilder();

            List<string> conditions = new List<string>();
            ComboConditions(conditions, jbdms, null, string.Empty, ftype);

            // DISTINCT applies to the pair of FormulaID and ERRORINFO, so one FormulaID stored
            // with two different ERRORINFO texts comes back twice.
            strSql.Append("SELECT DISTINCT(FormulaID),ERRORINFO FROM validtip ");
            strSql.AppendFormat(" WHERE DQDM LIKE '{0}%'", Escape(dqdm));
            if (conditions.Count > 0)
            {
                strSql.AppendFormat("and {0}", string.Join(" and ", conditions));
            }

            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
        }
    }
}
