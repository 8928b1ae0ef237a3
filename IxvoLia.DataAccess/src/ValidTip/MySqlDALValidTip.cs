/*
 * Stores and queries check-result tips in the MySQL validtip table, assembling each statement as
 * text and running it through SqlHelper.DataBaseHelper. UpdateModelValidtipList is the core write
 * path: it reads a unit's stored rows once into a DataTable and matches each incoming result
 * against it by DWDM, ZXXCFXXLB, GJCF, Reserved and FormulaID. Inside one transaction it then
 * deletes, updates or inserts through the private DeleteSql, UpdateSql and AddSql, and deletes
 * whatever stored rows nothing matched. The query members page and count tips for one unit or a
 * region-code prefix, and the batch members move rows through a validtiptemp copy of the table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using IxvoLia.DataAccess.Helper;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace IxvoLia.DataAccess.ValidTip
{
    /// <summary>
    /// 数据访问类:ModelValidtip
    /// </summary>
    public class MySqlDALValidTip : IDALValidTip
    {
        /// <summary>
        /// Named log4net logger; the write path logs each caught exception at Debug level before
        /// rethrowing it.
        /// </summary>
        public log4net.ILog Loger = log4net.LogManager.GetLogger("MySqlDALValidTip");

        /// <summary>
        /// 增加一条数据
        /// </summary>
        private bool AddSql(IxvoLia.Model.ModelValidtip model,DbTransaction  sqlTrans)
        {
            // Builds the column list and the value list side by side, so position N in one matches
            // position N in the other. String columns are added only when not null (FormulaID only
            // when not empty), while the numeric columns are always added, so neither list is
            // empty when its trailing comma is cut off below. Returns true when the insert reports
            // at least one affected row.
            StringBuilder strSql = new StringBuilder();
            StringBuilder sbColumn = new StringBuilder();
            StringBuilder sbValue = new StringBuilder();
            if (model.DWDM != null)
            {
                sbColumn.Append("DWDM,");
                sbValue.Append(string.Format("'{0}',", model.DWDM));
            }
            sbColumn.Append("ZXXCFXXLB,");
            sbValue.Append(string.Format("{0},", model.ZXXCFXXLB));
            sbColumn.Append("GJCF,");
            sbValue.Append(string.Format("{0},", model.GJCF));
            sbColumn.Append("Reserved,");
            sbValue.Append(string.Format("{0},", model.Reserved));
            if (!string.IsNullOrEmpty(model.FormulaID))
            {
                sbColumn.Append("FormulaID,");
                sbValue.Append(string.Format("'{0}',", model.FormulaID));
            }
            sbColumn.Append("DWOption,");
            sbValue.Append(string.Format("{0},", model.DWOption));
            if (model.DQDM != null)
            {
                sbColumn.Append("DQDM,");
                sbValue.Append(string.Format("'{0}',", model.DQDM));
            }
            if (model.Formula != null)
            {
                sbColumn.Append("Formula,");
                sbValue.Append(string.Format("'{0}',", model.Formula));
            }
            sbColumn.Append("FType,");
            sbValue.Append(string.Format("{0},", model.FType));
            if (model.JBDM != null)
            {
                sbColumn.Append("JBDM,");
                sbValue.Append(string.Format("'{0}',", model.JBDM));
            }
            if (model.TipContent != null)
            {
                sbColumn.Append("TipContent,");
                sbValue.Append(string.Format("'{0}',", SqlStringHelper.EscapeLiteral(model.TipContent)));
            }
            if (model.Fresult != null)
            {
                sbColumn.Append("Fresult,");
                sbValue.Append(string.Format("'{0}',", model.Fresult));
            }
            sbColumn.Append("DYOption,");
            sbValue.Append(string.Format("{0},", model.DYOption));
            if (model.ERRORINFO != null)
            {
                sbColumn.Append("ERRORINFO,");
                sbValue.Append(string.Format("'{0}',", SqlStringHelper.EscapeLiteral(model.ERRORINFO)));
            }
            if (model.CELLField != null)
            {
                sbColumn.Append("CELLField,");
                sbValue.Append(string.Format("'{0}',", model.CELLField));
            }
            strSql.Append("insert into validtip(");
            // Every appended column and value ends with a comma, so removing the last character
            // drops only the final separator, e.g. "DWDM,ZXXCFXXLB," becomes "DWDM,ZXXCFXXLB".
            strSql.Append(sbColumn.ToString().Remove(sbColumn.Length-1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(sbValue.ToString().Remove(sbValue.Length - 1));
            strSql.Append(")");
            if (SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString(),null) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        private bool UpdateSql(IxvoLia.Model.ModelValidtip model,DbTransaction sqlTrans)
        {
            // Rewrites all ten non-key columns of the row selected by the five key columns. Unlike
            // AddSql, a null string property is written as SQL null instead of being left out, so
            // the stored row ends up mirroring the model. Returns true when at least one row was
            // affected.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update validtip set ");
            strSql.AppendFormat("DWOption={0},", model.DWOption);
            if (model.DQDM != null)
            {
                strSql.AppendFormat("DQDM='{0}',", model.DQDM);
            }
            else
            {
                strSql.Append("DQDM= null ,");
            }
            if (model.Formula != null)
            {
                strSql.AppendFormat("Formula='{0}',", model.Formula);
            }
            else
            {
                strSql.Append("Formula= null ,");
            }
            strSql.AppendFormat("FType={0},", model.FType);
            if (model.JBDM != null)
            {
                strSql.AppendFormat("JBDM='{0}',", model.JBDM);
            }
            else
            {
                strSql.Append("JBDM= null ,");
            }
            if (model.TipContent != null)
            {
                strSql.AppendFormat("TipContent='{0}',", SqlStringHelper.EscapeLiteral(model.TipContent));
            }
            else
            {
                strSql.Append("TipContent= null ,");
            }
            if (model.Fresult != null)
            {
                strSql.AppendFormat("Fresult='{0}',", model.Fresult);
            }
            else
            {
                strSql.Append("Fresult= null ,");
            }
            strSql.AppendFormat("DYOption={0},", model.DYOption);
            if (model.ERRORINFO != null)
            {
                strSql.AppendFormat("ERRORINFO='{0}',", SqlStringHelper.EscapeLiteral(model.ERRORINFO));
            }
            else
            {
                strSql.Append("ERRORINFO= null ,");
            }
            if (model.CELLField != null)
            {
                strSql.AppendFormat("CELLField='{0}',", model.CELLField);
            }
            else
            {
                strSql.Append("CELLField= null ,");
            }
            // Each SET item, including the final CELLField one, ends with a comma, so the last
            // comma in the text is always that trailing separator, even when a value itself
            // contains commas.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // The WHERE uses the same five columns that UpdateModelValidtipList and DeleteSql
            // treat as the row key.
            strSql.AppendFormat(" where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;", model.DWDM, model.ZXXCFXXLB, model.GJCF, model.Reserved, model.FormulaID);
            if (SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString(),null) > 0)
                {
                    return true;
                }
            return false;
            
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        private bool DeleteSql(string DWDM, int ZXXCFXXLB, int GJCF, int Reserved, string FormulaID, DbTransaction sqlTrans)
        {
            // Deletes the rows identified by the five key columns inside the caller's transaction;
            // returns false when no row matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from validtip ");
            strSql.AppendFormat(" where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;", DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID);
            if (SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString(),null) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 按单位代码删除一条数据
        /// </summary>
        public bool DeleteByDWDM(string DWDM)
        {
           // Runs Delete without a transaction and against the current database, so the delete
           // stands on its own.
           return Delete(null, DWDM);
            
        }

        /// <summary>
        /// 按单位代码删除一条数据
        /// </summary>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "")
        {
            // A non-empty dataDBName becomes a schema prefix, e.g. "archive" gives "delete from
            // archive.validtip ..."; an empty one leaves the table unqualified.
            if (!string.IsNullOrEmpty(dataDBName))
            {
                dataDBName += ".";
            }
            string strSql = string.Empty;
            strSql = string.Format("delete from {1}validtip where  DWDM = '{0}'", dwdm, dataDBName);
            // With no transaction the helper runs the statement by itself; with one, the statement
            // joins the caller's transaction. Either way the result is true only when at least one
            // row was deleted, so a unit with no stored tips returns false.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans,CommandType.Text, strSql, null) > 0;
            }
        }

        #region 方案检测核心方法--批量更新提示检测信息
        /// <summary>
        /// Reconciles one unit's stored tips with a fresh list of results, reading rows only for
        /// the first item's DWDM. For each item: passed and stored means delete; failed and stored
        /// means take the stored TipContent, count the item as passed if that text has 4 or more
        /// characters, then update; failed and not stored means insert; passed and not stored
        /// writes nothing. Example: stored A, B and D; A passed, B failed with a 5-character stored
        /// tip, C failed; A is deleted, B updated and passed, C inserted, D deleted afterwards;
        /// returns false because of C.
        /// </summary>
        public bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip)
        {
            // An empty list writes nothing and counts as all passed; returning here also keeps the
            // [0] index below from failing.
            if (__ModelValidtip.Count==0)
            {
                return true;    
            }

            //一次性读出所有的检测信息
            DataTable table = GetCachedTable(__ModelValidtip[0].DWDM);
            // Stays true only while every item ends the loop passed, including items promoted by a
            // stored tip.
            bool success = true;

            // All writes share this one connection and transaction, so the reconciliation commits
            // or rolls back as a whole; the using block disposes the connection afterwards.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State!= System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                
                DbTransaction sqlTrans = conn.BeginTransaction();
          
                try
                {
                    foreach (var item in __ModelValidtip)
                    {
                        // This is a DataTable.Select filter expression over the cached copy, not
                        // SQL; string keys sit in single quotes and numeric keys are bare.
                        string selectRange = string.Format("DWDM='{0}' and FormulaID='{1}' and ZXXCFXXLB={2} and GJCF={3} and Reserved={4}", item.DWDM, item.FormulaID, item.ZXXCFXXLB, item.GJCF, item.Reserved);
                        ModelValidtip temp = null;

                        // Matched rows are removed from the cached table, so after the loop it
                        // holds only stored rows that no item matched.
                        bool CheckTipInfoExists = CheckRemoveForTipInfoExists(table, selectRange, out temp);

                        if (item.Check && CheckTipInfoExists) //通过，并且表格中存在
                        {
                            DeleteSql(item.DWDM, item.ZXXCFXXLB, item.GJCF, item.Reserved, item.FormulaID, sqlTrans);
                        }
                        else if (!item.Check && CheckTipInfoExists)//不通过，但是表格中存在
                        {
                            // Keeps the text confirmed earlier: UpdateSql writes item.TipContent
                            // back, so without this copy the update would replace it with the new
                            // result's tip.
                            item.TipContent = temp.TipContent;  //将原来的人工确认的提示内容保存到当前项中
                            // Example: a stored tip of 3 characters leaves the item failed, while
                            // 4 or more marks it passed, so it no longer turns success false.
                            if (item.TipContent.Length>=4)//如果原来已确认,将通过标记置TRUE
                            {
                                item.Check = true;
                            }

                            try
                            {
                                UpdateSql(item, sqlTrans);
                            }
                            catch (Exception e)
                            {
                                Loger.Debug(e);
                                throw;
                            }
                            
                        }
                        else if (!item.Check && !CheckTipInfoExists) //不通过，表格中也不存在
                        {
                            try
                            {
                                AddSql(item, sqlTrans);
                            }
                            catch (Exception e)
                            {
                                Loger.Debug(e);
                                throw;
                            }
                        }

                        // This check runs after the possible promotion above, so an item with a
                        // stored tip of 4 or more characters does not make the method return
                        // false.
                        if (!item.Check)
                        {
                            success = false;
                        }
                    }

                    //删除剩余项
                    for (int row = 0; row < table.Rows.Count; row++)
                    {
                        // Every row still in the cached table belongs to this unit but matched no
                        // item in the list, so it is deleted inside the same transaction.
                        string DWDM = table.Rows[row]["DWDM"].ToString();
                        // ZXXCFXXLB and GJCF are read as Int16 and widen implicitly to DeleteSql's
                        // int parameters.
                        short ZXXCFXXLB = table.Achieve<Int16>(row, "ZXXCFXXLB");
                        short GJCF = table.Achieve<Int16>(row, "GJCF");
                        int Reserved = table.Achieve<Int32>(row,"Reserved");
                        string FormulaID = table.Achieve<string>(row, "FormulaID");

                        DeleteSql(DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, sqlTrans);
                        
                    }
                    // Commits only after every item and every leftover row has been handled.
                    sqlTrans.Commit();
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    // Rollback undoes every delete, update and insert made by this call before the
                    // exception is passed on.
                    sqlTrans.Rollback();
                    conn.Close();
                    throw ex;
                }
            }
            return success;
        }

        /// <summary>
        /// 一次性读出所有的检测信息
        /// </summary>
        protected virtual DataTable GetCachedTable(string DWDM)
        {
            // Selects only the key columns and tipContent for one unit, which is all the
            // reconciliation reads; because the method is protected virtual, a subclass can
            // replace how this table is obtained.
            string strSql = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}'", DWDM);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }
        /// <summary>
        /// 判断提示检测信息是否存在
        /// </summary>
        /// <param name="dt">提示检测信息缓存表</param>
        /// <param name="rowFilter">检索条件</param>
        /// <param name="row">返回的行数据</param>
        public bool CheckRemoveForTipInfoExists(DataTable dt, string rowFilter, out ModelValidtip row)
        {
            row = null;
            // Select returns a separate DataRow array, so removing those rows from dt.Rows inside
            // the loop does not disturb the iteration.
            DataRow[] rows = dt.Select(rowFilter);
            if (rows != null && rows.Length != 0)
            {
                foreach (DataRow item in rows)
                {
                    // When several rows match, each pass overwrites row, so the caller receives
                    // the last match while all matches are removed.
                    row = new ModelValidtip(item);
                    dt.Rows.Remove(item);   
                }

                return true;
                
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 当提示内容不等于其他值时，认为是已确认项，此处用确认内容覆盖提示内容，用于批量检测
        /// </summary>
        public bool UpdateTipContent(ModelValidtip item, string newTipContent)
        {

            // Changes only TipContent of one keyed row, outside any transaction, and escapes the
            // new text with SqlStringHelper.EscapeLiteral.
            string strSql = string.Format("UPDATE validtip SET TipContent='{5}' where DWDM='{0}' and ZXXCFXXLB='{1}' and GJCF={2} and Reserved={3} and FormulaID='{4}'", item.DWDM, item.ZXXCFXXLB, item.GJCF, item.Reserved, item.FormulaID, SqlStringHelper.EscapeLiteral(newTipContent));
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), null) > 0;
        }

        #endregion

        #region 报错提示处理
        /// <summary>
        /// 按代码以及筛选条件查询内容
        /// </summary>
        public ObservableCollection<ModelValidtip> Select(string dwdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = null,
            int? gjcf = null, int? ftype = null, bool? tipType = null, int? Reserved = null, string table = "validtip")
        {
            // Loads one page of a unit's tips from the given table. Each optional filter adds an
            // AND clause only when it has a value; tipType true keeps rows whose TipContent is not
            // the empty string, and false keeps rows where it equals the empty string.
            var valids = new ObservableCollection<ModelValidtip>();

            StringBuilder where = new StringBuilder();

            where.AppendFormat(" * FROM {1} where DWDM='{0}'", SqlStringHelper.EscapeLiteral(dwdm), table);


            if (zxxcfxxlb != null)
            {
                where.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            }
            if (gjcf != null)
            {
                where.AppendFormat(" and gjcf={0} ", gjcf);
            }
            if (ftype != null)
            {
                where.AppendFormat(" and FType={0} ", ftype);
            }
            if (tipType != null)
            {
                where.AppendFormat(" and TipContent{0}'' ", tipType == true ? "!=" : "=");
            }
           if (Reserved != null)
            {
                where.AppendFormat(" and Reserved={0} ", Reserved);
            }

            // The text so far starts at " * FROM"; SqlStringHelper.BuildPageSql receives it with
            // the page offset, page size, sort column and direction before the query is executed.
            BuildPageSql(sortColumnName, isAsc, limitIndex, limitLength, where);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(where.ToString()))
            {
                while (reader.Read())
                {
                    valids.Add(new ModelValidtip(reader));
                }
            }
            return valids;
        }

        /// <summary>
        /// Turns isAsc into "asc" or "desc" and hands the same builder to
        /// SqlStringHelper.BuildPageSql, whose result Select then executes.
        /// </summary>
        private void BuildPageSql(string sortColumnName, bool isAsc, int limitIndex, int limitLength, StringBuilder sb)
        {
            SqlStringHelper.BuildPageSql(limitIndex, limitLength, sortColumnName, isAsc?"asc":"desc", sb);
        }

        /// <summary>
        /// Applies the ZXXCFXXLB, GJCF, FType and Reserved filters the same way Select does and
        /// returns the scalar count for the unit.
        /// </summary>
        public int Count(string dwdm, int? zxxcfxxlb = null,
          int? gjcf = null, int? ftype = null, int? Reserved = null ,string table = "validtip")
        {
            StringBuilder where = new StringBuilder();

            where.AppendFormat("SELECT count(*) FROM {1} where DWDM='{0}'", dwdm, table);


            if (zxxcfxxlb != null)
            {
                where.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            }
            if (gjcf != null)
            {
                where.AppendFormat(" and gjcf={0} ", gjcf);
            }
            if (ftype != null)
            {
                where.AppendFormat(" and FType={0} ", ftype);
            }
            if (Reserved != null)
            {
                where.AppendFormat(" and Reserved={0} ", Reserved);
            }

            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(where.ToString());

       }
        #endregion

        #region 地区报错处理

        /// <summary>
        /// 按地区代码查询记录
        /// </summary>
        public virtual ObservableCollection<ModelValidtip> SelectDQ(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength,
            string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null,
            bool? tipType = null, string table = "validtip")
        {
            // Builds one filtered subquery over validtip, wraps it twice and unions the results.
            // DWOption=0 rows join schoolinfo on DWDM=XXDM to get the unit name and codes.
            // DWOption=1 rows join regioninfo only, reuse the region name as DWMC and Reserved as
            // LSGXDM, and fill XXLBDM and CXFLDM with 0, so both halves have matching columns for
            // UNION ALL. Rows with any other DWOption, or with no matching join row, are not
            // returned.
            ObservableCollection<ModelValidtip> valids = new ObservableCollection<ModelValidtip>();

            //查询检测记录
            StringBuilder sbWehere = new StringBuilder();

            List<string> conditions = new List<string>();
            // The shared filters are added first, and the region prefix is appended after them.
            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype, tipType);

            StringBuilder sbTemp = new StringBuilder();
            sbTemp.Append("select * FROM validtip ");

            if (!string.IsNullOrEmpty(dqdm))
            {
                // Prefix match on the region code, e.g. dqdm "4401" matches DQDM "440103"; an
                // empty dqdm applies no region filter.
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", dqdm));
            }

            if (conditions.Count > 0)
            {
                sbTemp.AppendFormat("WHERE {0}", string.Join(" and ", conditions));
            }


            StringBuilder sbTempDW = new StringBuilder();
            sbTempDW.AppendFormat(
                "SELECT v.*,s.XXMC AS DWMC,r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=0 ", sbTemp.ToString());

            StringBuilder sbTempDQ = new StringBuilder();
            sbTempDQ.AppendFormat(
                "SELECT v.*,r.DQMC AS DWMC,r.DQMC,v.Reserved AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM FROM ({0}) AS v  JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=1  ", sbTemp.ToString());

            sbWehere.Append("select * from ( ");
            sbWehere.Append(sbTempDW.ToString());
            sbWehere.Append(" UNION ALL ");
            sbWehere.Append(sbTempDQ.ToString());
            sbWehere.Append(" ) as t");
         

            // The sort column is written into the SQL only when it names a ModelValidtip property,
            // compared ignoring case; any other value leaves the page unsorted.
            if (!string.IsNullOrEmpty(sortColumnName) && ModelValidtip.Properties.Contains(sortColumnName, StringComparer.OrdinalIgnoreCase))
            {
                sbWehere.AppendFormat(" order by {0} {1}", sortColumnName, isAsc ? "asc" : "desc");
            }
            // MySQL limit offset,count: limitIndex 20 and limitLength 10 return the 21st to 30th
            // rows.
            sbWehere.AppendFormat(" limit {0},{1}", limitIndex, limitLength);

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sbWehere.ToString()))
            {
                while (reader.Read())
                {
                    valids.Add(new ModelValidtip(reader));
                }
            }

            return valids;
        }

        /// <summary>
        /// 按地区代码查询记录
        /// </summary>
        public int CountDQ(string dqdm,
            string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null,
            bool? tipType = null, string table = "validtip")
        {
            // Counts validtip rows under the same conditions and region prefix as SelectDQ's inner
            // query, without its joins or its DWOption split.
            List<string> conditions = new List<string>();
            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype, tipType);


            //查询检测记录
            StringBuilder sbWehere = new StringBuilder();
            sbWehere.Append("SELECT count(*) FROM validtip ");

            if (!string.IsNullOrEmpty(dqdm))
            {
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", dqdm));
            }

            if (conditions.Count > 0)
            {
                sbWehere.AppendFormat("WHERE {0}", string.Join(" and ", conditions));
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sbWehere.ToString());
        }

        /// <summary>
        /// Appends one condition per given filter to the caller's list, which the caller joins with
        /// " and ". jbdms becomes one bracketed OR group of substring matches, e.g. {"A","B"} gives
        /// "( (JBDM like '%A%') OR (JBDM like '%B%') )". A null or empty array adds nothing, as do
        /// a null or empty FormulaID or dwdm and a null ftype or tipType.
        /// </summary>
        protected  void ComboConditions(List<string> conditions, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null)
        {
            if (jbdms != null && jbdms.Length > 0)
            {
                List<string> sbjbdm = new List<string>();
                foreach (string jbdm in jbdms)
                {
                    sbjbdm.Add(string.Format(" (JBDM like '%{0}%') ", jbdm));
                }
                conditions.Add(string.Format("( {0} )", string.Join(" OR ", sbjbdm)));
            }
            if (!string.IsNullOrEmpty(FormulaID))
            {
                conditions.Add(string.Format(" FormulaID='{0}' ", FormulaID));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" dwdm='{0}' ", dwdm));
            }
            if (ftype != null)
            {
                conditions.Add(string.Format(" FType={0} ", ftype.Value));
            }
            if (tipType != null)
            {
                conditions.Add(string.Format(" TipContent{0}''", tipType == true ? "!=" : "="));
            }
        }

        /// <summary>
        /// 按地区代码查询单位代码和名称
        /// </summary>
        public DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null)
        {
            // Lists each unit code with a display name under a region prefix. DWOption=0 rows are
            // matched on DQDM and named from schoolinfo, while DWOption=1 rows are matched on DWDM
            // and named from regioninfo. string.Empty is passed as dwdm, so ComboConditions adds
            // no unit filter.
            StringBuilder sqlSelectsb = new StringBuilder();

            List<string> conditions = new List<string>();
            ComboConditions(conditions, jbdms, null, string.Empty, ftype, tipType);

            StringBuilder sqlTempByDW = new StringBuilder();
            sqlTempByDW.Append("SELECT v.DWDM,s.XXMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=0 ");
            sqlTempByDW.AppendFormat(" AND DQDM LIKE '{0}%'", dqdm);
            if (conditions.Count > 0)
            {
                sqlTempByDW.AppendFormat("and {0}", string.Join(" and ", conditions));
            }
            sqlTempByDW.Append(" ) AS v  JOIN schoolinfo s ON v.DWDM=s.XXDM ");

            StringBuilder sqlTempByDQ = new StringBuilder();
            sqlTempByDQ.Append("SELECT v.DWDM,r.DQMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=1 ");
            // Here the prefix is tested against DWDM, because in this half DWDM is what gets
            // joined to regioninfo's DQDM.
            sqlTempByDQ.AppendFormat(" AND DWDM LIKE '{0}%'", dqdm);
            if (conditions.Count > 0)
            {
                sqlTempByDQ.AppendFormat("and {0}", string.Join(" and ", conditions));
            }
            sqlTempByDQ.Append(") AS v  JOIN regioninfo r ON v.DWDM=r.DQDM ");


            sqlSelectsb.Append(sqlTempByDW.ToString());
            sqlSelectsb.Append(" UNION ALL ");
            sqlSelectsb.Append(sqlTempByDQ.ToString());
            return SqlHelper.DataBaseHelper.GetDataTable(sqlSelectsb.ToString());
        }

        /// <summary>
        /// 按地区代码查询公式代码和对应的提示信息
        /// </summary>
        public DataTable SelectDistinctFormula(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null)
        {
            // DISTINCT applies to the FormulaID and ERRORINFO pair, so a formula stored with two
            // different ERRORINFO texts appears twice.
            StringBuilder sqlSelectsb = new StringBuilder();
          
            List<string> conditions = new List<string>();
            ComboConditions(conditions, jbdms, null, string.Empty, ftype, tipType);

            sqlSelectsb.Append("SELECT DISTINCT(FormulaID),ERRORINFO FROM validtip ");

            sqlSelectsb.AppendFormat(" WHERE DQDM LIKE '{0}%'", dqdm);
            if (conditions.Count > 0)
            {
                sqlSelectsb.AppendFormat("and {0}", string.Join(" and ", conditions));
            }

            return SqlHelper.DataBaseHelper.GetDataTable(sqlSelectsb.ToString());
        }
        #endregion

        #region 批量处理
        /// <summary>
        /// 当提示内容不等于其他值时，认为是已确认项，此处用确认内容覆盖提示内容，用于批量检测
        /// </summary>
        public virtual bool CopyTipContentToTemp(string dqdm, string dwdm = "")
        {
            // This multi-table MySQL UPDATE finds each validtiptemp row whose five key columns
            // match a validtip row with FType=2 and non-empty TipContent, and copies that
            // TipContent into it. A given dwdm limits the source rows to that unit; otherwise they
            // are limited by the DQDM prefix. validtiptemp must already exist, and this must run
            // before the matching validtip rows are deleted, since those rows are its source.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE validtiptemp tv , validtip ov SET tv.TipContent=ov.TipContent WHERE ov.FType=2 AND ov.`TipContent`<>'' AND tv.DWDM=ov.DWDM AND tv.ZXXCFXXLB=ov.ZXXCFXXLB  AND tv.GJCF=ov.GJCF AND tv.Reserved=ov.Reserved AND tv.FormulaID=ov.FormulaID ");
            if (string.IsNullOrEmpty(dwdm))
            {
                strSql.AppendFormat(" and ov.DQDM like '{0}%'", dqdm);    
            }
            else
            {
                strSql.AppendFormat(" and ov.DWDM= '{0}'", dwdm);
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 按地区代码删除一条数据
        /// </summary>
        public bool DeleteByDQDM(DbTransaction trans, string dqdm, List<string> vaildateRange = null, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName))
            {
                dataDBName += ".";
            }
            string strSql = string.Empty;
            // Same schema prefix rule as Delete; dqdm is a prefix match, so "44" removes every
            // region code starting with 44.
            strSql = string.Format("delete from {1}validtip where  dqdm like '{0}%'", dqdm, dataDBName);

            // Each vaildateRange entry adds a substring match on JBDM; the matches are ORed in one
            // bracketed group and ANDed with the region filter.
            if (vaildateRange != null)
            {
                List<string> jbdms = new List<string>();
                foreach (var item in vaildateRange)
                {
                    jbdms.Add(string.Format(" JBDM like '%{0}%'", item));
                }
                strSql += string.Format(" and ({0})", string.Join(" OR ", jbdms));
            }

            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, null) > 0;
            }
        }

        /// <summary>
        /// 创建提示信息临时表
        /// </summary>
        public virtual bool CreateVaildTipTemp()
        {
            // CREATE TABLE ... LIKE copies validtip's column and index definitions, and the
            // truncate empties a temp table left from an earlier run, so the batch starts empty.
            string strSql = "CREATE TABLE IF NOT EXISTS validtiptemp LIKE validtip;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            strSql = "TRUNCATE TABLE  validtiptemp;";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql) > 0;
        }


        /// <summary>
        /// 按单位区码查询，返回validtip缓冲表
        /// </summary>
        public virtual DataTable GetDateHaseTipContentByDWDM(string dwdm)
        {
            // LENGTH(tipContent)>0 excludes both empty and NULL tips, and only FType=2 rows are
            // kept; these are the same rows CopyTipContentToTemp carries over.
            string strSql = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' and LENGTH(tipContent)>0 AND FType=2", dwdm);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 返回长度为0 的datatable表格
        /// </summary>
        public DataTable GetDatTable()
        {
            // The always-false condition returns no rows but the full validtip column schema,
            // giving the caller an empty table with the right columns.
            string strSql = "SELECT  * FROM validtip where 1=2 ";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 将temp临时表数据导入
        /// </summary>
        public bool CopyDataFromTemp()
        {
            // Both column lists are in the same order, so each temp value lands in the column of
            // the same name; every row in validtiptemp is inserted.
            string strSql = "insert into validtip (DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, DWOption, DQDM, Formula, FType, JBDM, TipContent, Fresult, DYOption, ERRORINFO, CELLField) select DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, DWOption, DQDM, Formula, FType, JBDM, TipContent, Fresult, DYOption, ERRORINFO, CELLField from validtiptemp";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql, null)>0;
        }

        #endregion
    }
}
