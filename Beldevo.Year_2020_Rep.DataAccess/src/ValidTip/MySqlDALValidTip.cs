/*
 * Reads and writes validation-tip rows in the MySQL table validtip and its staging copy
 * validtiptemp. Each statement is composed as text, with values formatted straight into it, and
 * run through SqlHelper.DataBaseHelper. A row is identified by DWDM, ZXXCFXXLB, GJCF, Reserved and
 * FormulaID. Two list-saving methods reconcile incoming ModelValidtip items with stored rows
 * inside one transaction, carrying stored TipContent over and setting each item's Check flag. The
 * query methods assemble optional filters, sorting, paging and joins to schoolinfo and regioninfo.
 * A rebuild goes through validtiptemp: CreateVaildTipTemp makes and empties it, and
 * FinalReorganizeValidTips fills it from validtip, drops validtip and renames the copy into its
 * place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using log4net;
using System.Text;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.Model.Enums;
using Beldevo.Year_2020_Rep.Model.Enums;
using IxvoLia.Configuration;
using IxvoLia.JTableLibUnity;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.ValidTip
{
    /// <summary>
    /// Implements IDALValidTip. Statements use the MySQL dialect (LIMIT, LENGTH, IFNULL,
    /// multi-table UPDATE, RENAME TABLE); only the paging helper changes form for SQL Server.
    /// </summary>
    public class MySqlDALValidTip : IDALValidTip
    {
        /// <summary>
        /// Runs the INSERT from GetInsertSql on sqlTrans when one is given, otherwise as a
        /// standalone command. The result is true whenever the call returns; the reported row count
        /// is not inspected.
        /// </summary>
        private bool AddSql(ModelValidtip model, DbTransaction sqlTrans)
        {
            StringBuilder sb = GetInsertSql(model);
            if (sqlTrans != null)
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sb.ToString());
            else
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sb.ToString());
            return true;
        }

        /// <summary>
        /// Passes null through unchanged so callers can keep testing for null. Non-null text goes
        /// through MySql.Data's MySqlHelper.EscapeString, so quotes and backslashes inside it stay
        /// part of the literal. In this class it is applied to Formula, TipContent and ERRORINFO in
        /// GetInsertSql and to the new text in UpdateTipContent.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Builds one INSERT for a model into tableName (validtip unless GetInsertValidtipsSql
        /// names another table), collecting column names and values in two parallel builders.
        /// String columns are written only when non-null (FormulaID only when non-empty), so the
        /// database default fills them otherwise; the remaining columns are written every time.
        /// Each statement ends with " ;" so several can be appended into one batch.
        /// </summary>
        private StringBuilder GetInsertSql(ModelValidtip model, string tableName = "validtip")
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbKey = new StringBuilder();
            StringBuilder sbValue = new StringBuilder();

            // Each block appends the column name and its value, each with a trailing comma,
            // keeping both lists aligned; strings are quoted, other values are formatted bare.
            if (model.DWDM != null)
            {
                sbKey.Append("DWDM,");
                sbValue.AppendFormat("'{0}',", model.DWDM);
            }
            {
                // These blocks have no condition, so ZXXCFXXLB, GJCF, Reserved, DWOption, FType
                // and DYOption are always emitted, which keeps sbKey and sbValue non-empty when
                // the trailing comma is trimmed below.
                sbKey.Append("ZXXCFXXLB,");
                sbValue.AppendFormat("{0},", model.ZXXCFXXLB);
            }
            {
                sbKey.Append("GJCF,");
                sbValue.AppendFormat("{0},", model.GJCF);
            }
            {
                sbKey.Append("Reserved,");
                sbValue.AppendFormat("{0},", model.Reserved);
            }
            if (!string.IsNullOrEmpty(model.FormulaID))
            {
                sbKey.Append("FormulaID,");
                sbValue.AppendFormat("'{0}',", model.FormulaID);
            }
            {
                sbKey.Append("DWOption,");
                sbValue.AppendFormat("{0},", model.DWOption);
            }
            if (model.DQDM != null)
            {
                sbKey.Append("DQDM,");
                sbValue.AppendFormat("'{0}',", model.DQDM);
            }
            if (model.Formula != null)
            {
                sbKey.Append("Formula,");
                sbValue.AppendFormat("'{0}',", EscapeSqlText(model.Formula));
            }
            {
                sbKey.Append("FType,");
                sbValue.AppendFormat("{0},", model.FType);
            }
            if (model.JBDM != null)
            {
                sbKey.Append("JBDM,");
                sbValue.AppendFormat("'{0}',", model.JBDM);
            }
            
            if (model.TipContent != null)
            {
                sbKey.Append("TipContent,");
                sbValue.AppendFormat("'{0}',", EscapeSqlText(model.TipContent));
            }
            
            if (model.Fresult != null)
            {
                sbKey.Append("Fresult,");
                sbValue.AppendFormat("'{0}',", model.Fresult);
            }
            {
                sbKey.Append("DYOption,");
                sbValue.AppendFormat("{0},", model.DYOption);
            }
            if (model.ERRORINFO != null)
            {
                sbKey.Append("ERRORINFO,");
                sbValue.AppendFormat("'{0}',", EscapeSqlText(model.ERRORINFO));
            }
            if (model.CELLField != null)
            {
                sbKey.Append("CELLField,");
                sbValue.AppendFormat("'{0}',", model.CELLField);
            }
            // The last character of each builder is the comma left by the final column appended,
            // and Remove(Length - 1) drops it: keys "DWDM,ZXXCFXXLB,GJCF," become
            // "DWDM,ZXXCFXXLB,GJCF", and the values shrink the same way.
            sb.Append(string.Format("insert into {0}(",tableName));
            sb.Append(sbKey.ToString().Remove(sbKey.Length - 1));
            sb.Append(")");
            sb.Append(" values (");
            sb.Append(sbValue.ToString().Remove(sbValue.Length - 1));
            sb.Append(") ;");

            return sb;
        }

        /// <summary>
        /// Updates every non-key column of the stored row matched by the five-part key, inside
        /// sqlTrans. Unlike the insert, a null string column is written as SQL null rather than
        /// left out, so a null on the model clears the stored value. Returns true only when the
        /// database reports at least one affected row.
        /// </summary>
        private bool UpdateSql(ModelValidtip model, DbTransaction sqlTrans)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("update validtip set ");
                sb.AppendFormat("DWOption={0},",  model.DWOption);
            if (model.DQDM != null)
            {
                sb.AppendFormat("DQDM='{0}',", model.DQDM);
            }
            else
            {
                sb.Append("DQDM= null ,");
            }
            if (model.Formula != null)
            {
                sb.AppendFormat("Formula='{0}',", model.Formula);
            }
            else
            {
                sb.Append("Formula= null ,");
            }
                sb.AppendFormat("FType={0},", model.FType);
            if (model.JBDM != null)
            {
                sb.AppendFormat("JBDM='{0}',", model.JBDM);
            }
            else
            {
                sb.Append("JBDM= null ,");
            }
            if (model.TipContent != null)
            {
                sb.AppendFormat("TipContent='{0}',", model.TipContent);
            }
            else
            {
                sb.Append("TipContent= null ,");
            }
            if (model.Fresult != null)
            {
                sb.AppendFormat("Fresult='{0}',", model.Fresult);
            }
            else
            {
                sb.Append("Fresult= null ,");
            }
                sb.AppendFormat("DYOption={0},", model.DYOption);
            if (model.ERRORINFO != null)
            {
                sb.AppendFormat("ERRORINFO='{0}',", model.ERRORINFO);
            }
            else
            {
                sb.Append("ERRORINFO= null ,");
            }
            if (model.CELLField != null)
            {
                sb.AppendFormat("CELLField='{0}',", model.CELLField);
            }
            else
            {
                sb.Append("CELLField= null ,");
            }
            // Every clause above ends with a comma, and the CELLField clause is always appended
            // last, so LastIndexOf finds its trailing comma even when a value holds commas.
            // Removing it leaves a valid SET list before the WHERE.
            int i = sb.ToString().LastIndexOf(",");
            sb.Remove(i, 1);
            // The WHERE names the five-part key; DWDM and FormulaID are quoted, the three numeric
            // parts are not.
            sb.AppendFormat(" where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;",  model.DWDM,  model.ZXXCFXXLB,  model.GJCF,  model.Reserved,  model.FormulaID);

            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sb.ToString()) > 0;
        }

        /// <summary>
        /// Produces the same UPDATE text as UpdateSql for the model but returns it instead of
        /// executing it.
        /// </summary>
        private string GetUpdateSql(ModelValidtip model)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("update validtip set ");
                sb.AppendFormat("DWOption={0},",  model.DWOption);
            if (model.DQDM != null)
            {
                sb.AppendFormat("DQDM='{0}',", model.DQDM);
            }
            else
            {
                sb.Append("DQDM= null ,");
            }
            if (model.Formula != null)
            {
                sb.AppendFormat("Formula='{0}',", model.Formula);
            }
            else
            {
                sb.Append("Formula= null ,");
            }
                sb.AppendFormat("FType={0},", model.FType);
            if (model.JBDM != null)
            {
                sb.AppendFormat("JBDM='{0}',", model.JBDM);
            }
            else
            {
                sb.Append("JBDM= null ,");
            }
            if (model.TipContent != null)
            {
                sb.AppendFormat("TipContent='{0}',", model.TipContent);
            }
            else
            {
                sb.Append("TipContent= null ,");
            }
            if (model.Fresult != null)
            {
                sb.AppendFormat("Fresult='{0}',", model.Fresult);
            }
            else
            {
                sb.Append("Fresult= null ,");
            }
                sb.AppendFormat("DYOption={0},", model.DYOption);
            if (model.ERRORINFO != null)
            {
                sb.AppendFormat("ERRORINFO='{0}',", model.ERRORINFO);
            }
            else
            {
                sb.Append("ERRORINFO= null ,");
            }
            if (model.CELLField != null)
            {
                sb.AppendFormat("CELLField='{0}',", model.CELLField);
            }
            else
            {
                sb.Append("CELLField= null ,");
            }
            int i = sb.ToString().LastIndexOf(",");
            sb.Remove(i, 1);
            sb.AppendFormat(" where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;",  model.DWDM,  model.ZXXCFXXLB,  model.GJCF,  model.Reserved,  model.FormulaID);

            return sb.ToString();
        }

        /// <summary>
        /// Deletes the row with the given five-part key inside sqlTrans; true when at least one row
        /// was removed.
        /// </summary>
        private bool DeleteSql(string DWDM, int ZXXCFXXLB, int GJCF, int Reserved, string FormulaID, DbTransaction sqlTrans)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("delete from validtip ");
            sb.AppendFormat(" where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;",  DWDM,  ZXXCFXXLB,  GJCF,  Reserved,  FormulaID);

            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sb.ToString()) > 0;
        }

        /// <summary>
        /// Returns the DELETE that DeleteSql would run, as text, without executing it.
        /// </summary>
        private string GetDeleteSql(string DWDM, int ZXXCFXXLB, int GJCF, int Reserved, string FormulaID)
        {
            return string.Format("delete from validtip where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;",  DWDM,  ZXXCFXXLB,  GJCF,  Reserved,  FormulaID);
        }

        /// <summary>
        /// Deletes every row of one DWDM outside any transaction, narrowed to the listed formula
        /// ids when _FormulaIds is not null.
        /// </summary>
        public bool DeleteByDWDM(string DWDM, string _FormulaIds)
        {
            return this.Delete(null, DWDM, null, _FormulaIds);
        }


        /// <summary>
        /// Builds a DELETE for all rows of dwdm, optionally narrowed to one JBDM and to a set of
        /// formula ids. It runs on trans, or standalone when trans is null, and returns true when
        /// any row was deleted.
        /// </summary>
        public bool Delete(DbTransaction trans, string dwdm, string dataDBName = "", string _FormulaIds = null, string JBDM = null)
        {
            // A database name becomes a table qualifier: "archive" turns the target into
            // "archive.validtip". Null or empty keeps the connection's default database.
            if (!string.IsNullOrEmpty(dataDBName))
            {
                dataDBName = dataDBName + ".";
            }
            string sql = string.Empty;
            sql = string.Format("delete from {1}validtip where  DWDM = '{0}'", dwdm, dataDBName);
            if (!string.IsNullOrEmpty(JBDM))
            {
                sql += (" and JBDM='" + JBDM + "' ");
            }
            // _FormulaIds is inserted verbatim into IN (...), so the caller supplies an already
            // quoted, comma-separated list such as 'F1','F2'; null skips the filter.
            if (_FormulaIds != null)
            {
                sql += string.Format("and FormulaID in ({0})", _FormulaIds);
            }
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql) > 0;
            }
        }

        /// <summary>
        /// Same deletion as by DWDM but limited to DYOption 1 rows, run outside any transaction.
        /// </summary>
        public virtual bool DeleteSystemFormula(string dwdm, string _FormulaIds)
        {
            string sql = string.Empty;
            sql = string.Format("delete from validtip where  DWDM = '{0}' and DYOption=1 ", dwdm);
            if (_FormulaIds != null)
            {
                sql += string.Format("and FormulaID in ({0})", _FormulaIds);
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }

        /// <summary>
        /// Replaces all stored rows of one DWDM with the given items while keeping tip contents
        /// already stored. The delete and the lookup both use the first item's DWDM, so the items
        /// should share it. Returns true when every item found stored content and false when at
        /// least one was inserted without it. An empty list returns true without touching the
        /// database. Matched items are changed in place: TipContent and Check are set on them.
        /// </summary>
        public bool InsertModelValidtipListFromDbTipContent(List<ModelValidtip> __ModelValidtip)
        {
            if (__ModelValidtip.Count == 0)
            {
                return true;
            }
            bool bl = true;
            // The connection is opened only when not already open, and the using block disposes it
            // at the end.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // Everything below shares this transaction. Any exception is logged, the
                // transaction is rolled back and the exception is rethrown, so no partial delete
                // or insert is kept.
                DbTransaction trans = conn.BeginTransaction();
                try
                {
                    // The stored contents must be read before the delete below, since afterwards
                    // the rows are gone; this read goes through SqlHelper without the transaction.
                    using (DataTable dt = GetCachedTableHaveTipContent(__ModelValidtip[0].DWDM))
                    {
                        // Removes every row of the DWDM, including rows with no counterpart in the
                        // list; those are not restored.
                        this.Delete(trans, __ModelValidtip[0].DWDM, null, null);
                        if (dt != null)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Ordinals follow the SELECT in GetCachedTableHaveTipContent: 0
                                // ZXXCFXXLB, 1 GJCF, 2 Reserved, 3 FormulaID, 4 tipContent.
                                short ZXXCFXXLB = dt.Achieve<short>(i, 0);
                                short GJCF = dt.Achieve<short>(i, 1);
                                int Reserved = dt.Achieve<int>(i, 2);
                                string FormulaID = dt.Achieve<string>(i, 3);
                                // DWDM is not compared because the table holds a single DWDM
                                // already. Find returns the first matching item, so a later item
                                // with the same key stays unchecked and is handled by the loop
                                // below like an item without stored content.
                                ModelValidtip mvtip = __ModelValidtip.Find(mvt =>
                                    mvt.ZXXCFXXLB == ZXXCFXXLB
                                    && mvt.GJCF == GJCF
                                    && mvt.Reserved == Reserved
                                    && mvt.FormulaID == FormulaID
                                    );
                                if (mvtip != null)
                                {
                                    string tipContent = dt.Achieve<string>(i, 4);
                                    mvtip.TipContent = tipContent;
                                    // Setting Check marks the item as already written, which keeps
                                    // the next loop from inserting it again.
                                    mvtip.Check=true;
                                    this.AddSql(mvtip, trans);
                                }
                            }

                        }
                    }
                    // Items still unchecked had no stored content and are inserted as given. An
                    // item that arrived with Check already true but matched nothing is not
                    // inserted at all.
                    foreach (var item in __ModelValidtip)
                    {
                        if (!item.Check)
                        {
                            this.AddSql(item, trans);
                            bl = false;
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    trans.Rollback();
                    throw;
                }
            }
            return bl;
        }

        /// <summary>
        /// Looks up the stored TipContent of each unchecked item, one query at a time and without a
        /// transaction, then appends each looked-up item to AllModelModelValidtipList. Returns
        /// false when any item got four characters or fewer, or its lookup threw. A thrown
        /// exception is logged, the item is not added, and the loop moves on. Items already checked
        /// are skipped and not added.
        /// </summary>
        public bool InsertModelValidtipListFromDbTipContentTempCheck(List<ModelValidtip> __ModelValidtip,List<ModelValidtip> AllModelModelValidtipList,object obj)
        {
            if (__ModelValidtip.Count == 0)
            {
                return true;
            }
            bool bl = true;
            foreach (var item in __ModelValidtip)
            {
                if(!item.Check)
                {
                    try
                    {
                        string tipContent = this.GetTipContent(item);
                        // Content counts only when longer than four characters: "abcd" leaves the
                        // item unchecked, "abcde" checks it. The lookup result, null included,
                        // replaces the item's TipContent either way.
                        if (tipContent != null&&tipContent.Length>4)
                        {
                            item.Check = true;
                        }
                        else
                        {
                            bl = false;
                        }
                        item.TipContent = tipContent;
                        // The lock on obj guards the shared list, so callers running this
                        // concurrently must pass the same lock object.
                        lock (obj)
                        {
                            AllModelModelValidtipList.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug(ex);
                        bl = false;
                    }
                }
            }

             return bl;
        }

        

        /// <summary>
        /// Concatenates one INSERT per unchecked item, targeting tableName, into insertSql for the
        /// caller to run as a batch. An empty list returns true and leaves insertSql as it was.
        /// Otherwise the result is true unless an exception is thrown; errors are logged and
        /// rethrown.
        /// </summary>
        public bool GetInsertValidtipsSql(string tableName, List<ModelValidtip> modelValidtipList, List<string> formulaIds, ref string insertSql)
        {
            if (modelValidtipList.Count == 0)
            {
                return true;
            }
            bool bl = true;
            try
            {
                StringBuilder sb2 = new StringBuilder();
                foreach (var item in modelValidtipList)
                {
                    if (!item.Check)
                    {
                        try
                        {
                            sb2.Append(GetInsertSql(item, tableName));
                        }
                        catch (Exception ex)
                        {
                            Loger.Debug(ex);
                            throw;
                        }
                    }

                }
                insertSql = sb2.ToString();

            }
            catch (Exception ex)
            {
                Loger.Debug(ex);
                throw ex;
            }
            return bl;
        } 
        /// <summary>
        /// Reconciles the items of one DWDM with what is stored, in a single transaction. The
        /// stored rows are loaded once into dt, and each item's matching row is removed from dt as
        /// it is handled. The rows left afterwards are those no item covered, and any of them whose
        /// FormulaID is in _FormulaIds is deleted. Returns false when any item ends unchecked.
        /// </summary>
        public bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip, List<string> _FormulaIds)
        {
            if (__ModelValidtip.Count == 0)
            {
                return true;
            }
            // The first item's DWDM selects the cached rows, so items with another DWDM find no
            // row and are inserted. This read happens before the transaction opens.
            DataTable dt = this.GetCachedTable(__ModelValidtip[0].DWDM);

            string filter;
            bool r;
            bool bl = true;
            ModelValidtip rowRemove;

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                DbTransaction trans = conn.BeginTransaction();
                try
                {
                    foreach (var item in __ModelValidtip)
                    {
                        // A DataTable.Select expression for the five-part key; the string parts
                        // are quoted and the numeric parts are bare.
                        filter = string.Format("DWDM='{0}' and FormulaID='{1}' and ZXXCFXXLB={2} and GJCF={3} and Reserved={4}", item.DWDM, item.FormulaID, item.ZXXCFXXLB, item.GJCF, item.Reserved);
                        rowRemove = null;
                        r = this.CheckRemoveForTipInfoExists(dt, filter, out rowRemove);
                        
                        // Four cases follow. Checked and stored deletes the stored row. Unchecked
                        // and stored takes over the stored TipContent and updates. Unchecked and
                        // not stored inserts. Checked and not stored writes nothing.
                        if (item.Check && r != false)
                        {
                            this.DeleteSql(item.DWDM, item.ZXXCFXXLB, item.GJCF, item.Reserved, item.FormulaID, trans);
                        }
                        else if (!item.Check && r != false)
                        {
                            if (rowRemove != null)
                            {
                                item.TipContent = rowRemove.TipContent;
                                // Four or more characters of stored content check the item, so
                                // "abcd" passes here. The update runs either way, writing the
                                // item's values together with the stored content.
                                if (item.TipContent != null && item.TipContent.Length >= 4)
                                {
                                    item.Check = true;
                                }
                                try
                                {
                                    this.UpdateSql(item, trans);
                                }
                                catch (Exception ex)
                                {
                                    Loger.Debug(ex);
                                    throw;
                                }
                            }
                        }
                        else if (!item.Check && !r)
                        {
                            try
                            {
                                this.AddSql(item, trans);
                            }
                            catch (Exception ex)
                            {
                                Loger.Debug(ex);
                                throw;
                            }
                        }
                        if (!item.Check)
                        {
                            bl = false;
                        }

                    }
                    //删除系统公式
                    for (int i=0;i< dt.Rows.Count; i++)
                    {
                        // Only rows still in dt reach this loop, because
                        // CheckRemoveForTipInfoExists removed every row an item matched. For
                        // example, with stored formulas F1, F2 and F3, items for F1 only and
                        // _FormulaIds {F2}, F2 is deleted and F3 is kept. _FormulaIds is
                        // dereferenced for each remaining row.
                        string FormulaID = dt.Achieve<string>(i, "FormulaID");
                        if (_FormulaIds.Contains(FormulaID))
                        {
                            string DWDM = dt.Rows[i]["DWDM"].ToString();
                            short ZXXCFXXLB = dt.Achieve<short>(i, "ZXXCFXXLB");
                            short GJCF = dt.Achieve<short>(i, "GJCF");
                            int Reserved = dt.Achieve<int>(i, "Reserved");
                            this.DeleteSql(DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, trans);
                        }

                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // The rollback discards every delete, update and insert of this call, and the
                    // connection is closed before the exception is rethrown.
                    Loger.Debug(ex);
                    trans.Rollback();
                    conn.Close();
                    throw ex;
                }
               
                
            }
                return bl;
        } 

        /// <summary>
        /// Returns the stored TipContent for the item's five-part key through ExecuteScalar,
        /// outside any transaction; it is virtual, so a subclass can supply the content
        /// differently.
        /// </summary>
        protected virtual string GetTipContent(ModelValidtip item)
        {
            string sql = string.Format(@"SELECT validtip.TipContent FROM validtip " +
                " where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}'", item.DWDM, item.ZXXCFXXLB, item.GJCF, item.Reserved, item.FormulaID);
            return SqlHelper.DataBaseHelper.ExecuteScalar<string>(sql);
        }

        /// <summary>
        /// Loads all stored rows of one DWDM with the key columns and tipContent.
        /// UpdateModelValidtipList reads these columns by name, and CheckRemoveForTipInfoExists
        /// turns matching rows into ModelValidtip objects.
        /// </summary>
        protected virtual DataTable GetCachedTable(string DWDM)
        {
            string sql = string.Format(@"SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}'", DWDM);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        protected virtual DataTable GetCachedTableHaveTipContent(string DWDM)
        {
            // LENGTH(...) >= 1 excludes both empty strings and NULL, since LENGTH(NULL) is NULL
            // and fails the comparison. InsertModelValidtipListFromDbTipContent reads the columns
            // by ordinal, so their order matters.
            string sql = string.Format(@"SELECT ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' AND  LENGTH(validtip.TipContent) >=1 ", DWDM);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// Finds the rows of dt matching rowFilter, removes all of them from dt and returns true,
        /// with row built from the last match. With no match it returns false and leaves row null.
        /// Callers rely on the removal to track which stored rows are still unclaimed.
        /// </summary>
        public bool CheckRemoveForTipInfoExists(DataTable dt, string rowFilter, out ModelValidtip row)
        {
            row = null;
            DataRow[] drArray = dt.Select(rowFilter);
            if (drArray != null && drArray.Length > 0)
            {
                // Looping over the array returned by Select, rather than over dt.Rows, lets rows
                // be removed inside the loop.
                foreach (DataRow dr in drArray)
                {
                    row = new ModelValidtip(dr);
                    dt.Rows.Remove(dr);
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Sets only TipContent on the row with the item's five-part key, passing the new text
        /// through EscapeSqlText. Returns true when the database reports an affected row.
        /// </summary>
        public bool UpdateTipContent(ModelValidtip item, string newTipContent)
        {
            string sql = string.Format(@"UPDATE validtip SET TipContent='{5}' where DWDM='{0}' and ZXXCFXXLB='{1}' and GJCF={2} and Reserved={3} and FormulaID='{4}'",
                item.DWDM, item.ZXXCFXXLB, item.GJCF, item.Reserved, item.FormulaID, EscapeSqlText(newTipContent));
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }

        /// <summary>
        /// Returns one page of a DWDM's rows from table, filtered by whichever optional arguments
        /// have values. The builder holds the query without its leading SELECT because BuildPageSql
        /// adds it while ordering or wrapping, so the text must be composed in this order. tipType
        /// true keeps rows whose TipContent is not '', false keeps rows equal to '', and NULL
        /// TipContent matches neither.
        /// </summary>
        public ObservableCollection<ModelValidtip> Select(string formulaRunIds, string dwdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = default(int?), int? gjcf = default(int?), int? ftype = default(int?), bool? tipType = default(bool?), int? Reserved = default(int?), string table = "validtip")
        {
            ObservableCollection<ModelValidtip> list = new ObservableCollection<ModelValidtip>();
            StringBuilder sb = new StringBuilder();


            //set query sql
            sb.AppendFormat(" * FROM {1} where DWDM='{0}'", dwdm, table);
            if (zxxcfxxlb.HasValue)
            {
                sb.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            }
            if (gjcf.HasValue)
            {
                sb.AppendFormat(" and gjcf={0} ", gjcf);
            }

            if (ftype.HasValue)
            {
                sb.AppendFormat(" and FType={0} ", ftype);
            }
            if (tipType.HasValue)
            {
                sb.AppendFormat(" and TipContent{0}'' ", tipType.Value ? "!=" : "=");
            }

            if (Reserved.HasValue)
            {
                sb.AppendFormat(" and Reserved={0} ", Reserved);
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                // formulaRunIds is inserted verbatim, so it must already be a quoted,
                // comma-separated list.
                sb.AppendFormat(" and  FormulaID in ({0}) ", formulaRunIds);
            }

            BuildPageSql(sortColumnName, isAsc, limitIndex, limitLength, sb); 

            // The using block disposes the reader once every row has been turned into a
            // ModelValidtip.
            DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(sb.ToString());
            using (rdr)
            {
                while (rdr.Read())
                {
                    list.Add(new ModelValidtip(rdr));
                }
            }
            return list;
        }

        /// <summary>
        /// The sort column is kept only when it names a ModelValidtip property, compared ignoring
        /// case; otherwise null is passed and no sort column is applied.
        /// </summary>
        private void BuildPageSql(string sortColumnName, bool isAsc, int limitIndex, int limitLength, StringBuilder sb)
        {
            BuildPageSqlStatic(limitIndex, limitLength, ModelValidtip.Properties.Contains(sortColumnName, StringComparer.OrdinalIgnoreCase) ? sortColumnName : null, isAsc ? "asc" : "desc", sb);
        }

        /// <summary>
        /// Completes the query for the configured database: MySQL and SQLite share the LIMIT form,
        /// and SQL Server gets a ROW_NUMBER wrapper. For any other option the builder is left as
        /// given, without a SELECT prefix.
        /// </summary>
        public static void BuildPageSqlStatic(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MySql || ConnectionManager.Instance.DataBaseOption == DataBaseOptions.Sqlite)
            {
                BuildMySqlPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
            else if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.SqlServer)
            {
                BuildSqlServerPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
        }

        /// <summary>
        /// Prefixes SELECT, then, when both column and order are given, orders by TipContent
        /// ascending before the requested column, which puts rows with NULL or empty TipContent
        /// first. pStartIndex is a zero-based offset: start 20 and count 10 give "LIMIT 20, 10",
        /// rows 21 to 30. A count of zero or less adds no LIMIT.
        /// </summary>
        private static void BuildMySqlPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string qs = queryString.ToString();
            queryString.Clear();
            queryString.AppendFormat("SELECT {0}", qs);
            if (!string.IsNullOrEmpty(pSortColumn) && !string.IsNullOrEmpty(pSortOrder))
            {
                queryString.Append("ORDER BY " + "TipContent ASC," + pSortColumn + " " + pSortOrder + " ");
            }
            if (pCount > 0)
            {
                queryString.Append("LIMIT " + pStartIndex + ", " + pCount);
            }
        }

        /// <summary>
        /// Numbers the rows with ROW_NUMBER and keeps the inclusive range pStartIndex + 1 to
        /// pStartIndex + pCount, so start 20 and count 10 keep Row 21 to 30. Without a sort column,
        /// ORDER BY (SELECT NULL) satisfies OVER's need for an ordering while imposing none. A
        /// count of zero or less returns all rows, unordered.
        /// </summary>
        private static void BuildSqlServerPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string qs = queryString.ToString();
            if (pCount > 0)
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT *  FROM (  SELECT ROW_NUMBER() OVER ( order by {3} {4} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    qs, pStartIndex + 1, pStartIndex + pCount, string.IsNullOrEmpty(pSortColumn) ? "(SELECT NULL)" : pSortColumn, pSortOrder);
            }
            else
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT {0}", qs);
            }
        }

        /// <summary>
        /// Counts rows with the same filters Select applies, with no sorting or limit, so the two
        /// pair up for paging totals.
        /// </summary>
        public int Count(string formulaRunIds, string dwdm, int? zxxcfxxlb = default(int?), int? gjcf = default(int?), int? ftype = default(int?), bool? tipType = default(bool?), int? Reserved = default(int?), string table = "validtip")
        {
            ObservableCollection<ModelValidtip> list = new ObservableCollection<ModelValidtip>();

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT count(*) FROM {1} where DWDM='{0}'", dwdm, table);
            if (zxxcfxxlb.HasValue)
            {
                sb.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            }
            if (gjcf.HasValue)
            {
                sb.AppendFormat(" and gjcf={0} ", gjcf);
            }
            if (ftype.HasValue)
            {
                sb.AppendFormat(" and FType={0} ", ftype);
            }
            if (tipType.HasValue)
            {
                sb.AppendFormat(" and TipContent{0}'' ", tipType.Value ? "!=" : "=");
            }
            if (Reserved.HasValue)
            {
                sb.AppendFormat(" and Reserved={0} ", Reserved);
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                sb.AppendFormat(" and  FormulaID in ({0}) ", formulaRunIds);
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sb.ToString());

        }

        /// <summary>
        /// Returns region-wide rows. An inner query filters, sorts and limits validtip. Rows with
        /// DWOption 0 are then joined to schoolinfo and regioninfo for names and codes, and rows
        /// with DWOption 1 are joined to regioninfo only. Because the limit is taken before the
        /// joins, a page can hold fewer than limitLength rows when some rows find no match or carry
        /// another DWOption.
        /// </summary>
        public virtual ObservableCollection<ModelValidtip> SelectDQ(int? dYOption, string formulaRunIds, string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = default(int?), bool? tipType = default(bool?), string table = "validtip")
        {
            // Only a column of the tip rows is sorted by; any other name sorts as no name.
            if (!ModelValidtip.Properties.Contains(sortColumnName, StringComparer.OrdinalIgnoreCase))
            {
                sortColumnName = null;
            }
            ObservableCollection<ModelValidtip> list = new ObservableCollection<ModelValidtip>();
            StringBuilder strSql = new StringBuilder();
            List<string> parameters = new List<string>();
            this.ComboConditions(parameters, jbdms, FormulaID, dwdm, ftype, tipType);
           

            StringBuilder mysql = new StringBuilder();
            mysql.Append("select * FROM validtip ");
            // DYOption is matched exactly here; CountDQ treats 2 as 0 or 2.
            if (dYOption.HasValue)
            {
                //DYOption 与 validType 参数等同
                parameters.Add(string.Format(" DYOption = {0} ", dYOption)); 
            }
            if (!string.IsNullOrEmpty(dqdm))
            {
                // Prefix match on the region code: "32" matches DQDM "3201" and "320102", and an
                // empty dqdm adds no condition.
                parameters.Add(string.Format(" DQDM LIKE '{0}%' ", dqdm));
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                parameters.Add(string.Format(" FormulaID in ({0}) ", formulaRunIds));
            }
            if (parameters.Count > 0)
            {
                mysql.AppendFormat("WHERE {0}", string.Join(" and ", parameters));
            }
            // A sort by any column other than dwdm adds dwdm as a tie-breaker, so the inner LIMIT
            // cuts at a stable point.
            if (!string.IsNullOrEmpty(sortColumnName))
            {
                if (sortColumnName.Equals("dwdm", StringComparison.CurrentCultureIgnoreCase))
                {
                    mysql.AppendFormat(" order by {0} {1}", sortColumnName, (isAsc ? "asc" : "desc"));
                }
                else
                {
                    mysql.AppendFormat(" order by {0} {1},dwdm", sortColumnName, (isAsc ? "asc" : "desc"));
                }
            }
            // A limitIndex of -1 or lower disables paging; otherwise limitIndex is a zero-based
            // offset and limitLength the row count.
            if (limitIndex > -1)
            {
                mysql.AppendFormat(" limit {0},{1}", limitIndex, limitLength);
            }

            StringBuilder dwSql = new StringBuilder();
            dwSql.AppendFormat("SELECT v.*,s.XXMC AS DWMC,r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=0 ", mysql.ToString());

            StringBuilder dqSql = new StringBuilder();
            // Rows with DWOption 1 stand for a region: the region name serves as DWMC, Reserved is
            // returned as LSGXDM, and XXLBDM and CXFLDM are 0. This gives both halves the same
            // columns for UNION ALL.
            dqSql.AppendFormat("SELECT v.*,r.DQMC AS DWMC,r.DQMC,v.Reserved AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM FROM ({0}) AS v  JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=1  ", mysql.ToString());
            
            strSql.Append("select * from ( ");
            strSql.Append(dwSql.ToString());
            strSql.Append(" UNION ALL ");
            strSql.Append(dqSql.ToString());
            strSql.Append(" ) as t");


            // UNION ALL does not keep the inner order, so the same ordering is applied again to
            // the combined result.
            if (!string.IsNullOrEmpty(sortColumnName))
            {
                if (sortColumnName.Equals("dwdm", StringComparison.CurrentCultureIgnoreCase))
                {
                    strSql.AppendFormat(" order by {0} {1}", sortColumnName, (isAsc ? "asc" : "desc"));
                }
                else
                {
                    strSql.AppendFormat(" order by {0} {1},dwdm", sortColumnName, (isAsc ? "asc" : "desc"));
                }
            }

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (rdr.Read())
                {
                    list.Add(new ModelValidtip(rdr));
                }
            }
            return list;
        }

        /// <summary>
        /// Counts rows of validtip under the conditions SelectDQ builds, without the joins SelectDQ
        /// applies.
        /// </summary>
        public int CountDQ(int? dYOption, string formulaRunIds, string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = default(int?), bool? tipType = default(bool?), string table = "validtip")
        {
            ObservableCollection<ModelValidtip> list = new ObservableCollection<ModelValidtip>();
            List<string> parameters = new List<string>();             
            this.ComboConditions(parameters, jbdms, FormulaID, dwdm, ftype, tipType);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT count(*) FROM validtip ");
            if (dYOption.HasValue)
            {
                // A dYOption of 2 counts DYOption 0 and 2 rows together; any other value is
                // matched exactly.
                if (dYOption == 2 && dYOption.HasValue)
                {
                    parameters.Add(" (DYOption=0 or DYOption=2) ");
                }
                else
                {
                    parameters.Add(string.Format(" DYOption = {0} ", dYOption));
                }
            }
            if (!string.IsNullOrEmpty(dqdm))
            {
                parameters.Add(string.Format(" DQDM LIKE '{0}%' ", dqdm));
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                parameters.Add(string.Format(" FormulaID in ({0}) ", formulaRunIds));
            }
            if (parameters.Count > 0)
            {
                sb.AppendFormat("WHERE {0}", string.Join(" and ", parameters));
            }


            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sb.ToString());

        }
        /// <summary>
        /// Appends optional WHERE fragments to conditions for the caller to join with AND. Each
        /// JBDM entry is a substring match, and all of them are ORed inside one parenthesised
        /// group: {"j1","j2"} yields "( (JBDM like '%j1%') OR (JBDM like '%j2%') )". A null or
        /// empty dwdm or FormulaID adds nothing, which is how callers passing string.Empty skip the
        /// unit filter.
        /// </summary>
        protected void ComboConditions(List<string> conditions, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = default(int?), bool? tipType = default(bool?))
        {
            if (jbdms != null && jbdms.Length > 0)
            {
                List<string> itemTyps = new List<string>();
                foreach (string item in jbdms)
                {
                    itemTyps.Add(String.Format(" (JBDM like '%{0}%') ", item));
                }
                conditions.Add(string.Format("( {0} )", string.Join(" OR ", itemTyps)));
            }
            if (!string.IsNullOrEmpty(FormulaID))
            {
                conditions.Add(string.Format(" FormulaID='{0}' ", FormulaID));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" dwdm='{0}' ", dwdm));
            }
            if (ftype.HasValue)
            {
                conditions.Add(string.Format(" FType={0} ", ftype.Value));
            }
            if (tipType.HasValue)
            {
                conditions.Add(string.Format(" TipContent{0}''", tipType.Value ? "!=" : "="));
            }
        }

        /// <summary>
        /// Lists distinct DWDM values with a display name under a region prefix. DWOption 0 rows
        /// are matched on DQDM and named from schoolinfo. DWOption 1 rows are matched on DWDM
        /// itself and named from regioninfo by joining DWDM to DQDM. A code that finds no row in
        /// the joined table drops out.
        /// </summary>
        public DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = default(int?), bool? tipType = default(bool?))
        {
            StringBuilder strSql = new StringBuilder();

            List<string> parameters = new List<string>();
            this.ComboConditions(parameters, jbdms, null, string.Empty, ftype, tipType);

            StringBuilder sb1 = new StringBuilder();
            sb1.Append("SELECT v.DWDM,s.XXMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=0 ");
            sb1.AppendFormat(" AND DQDM LIKE '{0}%'", dqdm);
            if (parameters.Count > 0)
            {
                sb1.AppendFormat("and {0}", string.Join(" and ", parameters));
            }
            sb1.Append(" ) AS v  JOIN schoolinfo s ON v.DWDM=s.XXDM ");

            StringBuilder sb2 = new StringBuilder();
            sb2.Append("SELECT v.DWDM,r.DQMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=1 ");

            // For DWOption 1 rows the prefix filter applies to DWDM rather than DQDM, matching the
            // join below, which treats DWDM as a region code.
            sb2.AppendFormat(" AND DWDM LIKE '{0}%'", dqdm);
            if (parameters.Count > 0)
            {
                sb2.AppendFormat("and {0}", string.Join(" and ", parameters));
            }
            sb2.Append(") AS v  JOIN regioninfo r ON v.DWDM=r.DQDM ");


            strSql.Append(sb1.ToString());
            strSql.Append(" UNION ALL ");
            strSql.Append(sb2.ToString());

            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
        }

        /// <summary>
        /// Returns distinct FormulaID and ERRORINFO pairs under a region prefix. DISTINCT covers
        /// both columns, so a formula stored with two different ERRORINFO texts appears twice.
        /// </summary>
        public DataTable SelectDistinctFormula(int? dYOption, string dqdm, string[] jbdms = null, int? ftype = default(int?), bool? tipType = default(bool?))
        {
            StringBuilder strSql = new StringBuilder();
            List<string> parameters = new List<string>();
            this.ComboConditions(parameters, jbdms, null, string.Empty, ftype, tipType);
            strSql.Append("SELECT DISTINCT(FormulaID),ERRORINFO FROM validtip ");
            strSql.AppendFormat(" WHERE DQDM LIKE '{0}%'", dqdm);
            if (dYOption.HasValue)
            {
                parameters.Add(string.Format(" DYOption = {0} ", dYOption));
            }
            if (parameters.Count > 0)
            {
                strSql.AppendFormat("and {0}", string.Join(" and ", parameters));
            }

            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());

        }

        /// <summary>
        /// Copies TipContent from validtip into the validtiptemp row with the same five-part key,
        /// taking only FType 2 source rows with non-empty content. validtiptemp must already exist,
        /// as CreateVaildTipTemp makes it. Returns true when any row changed.
        /// </summary>
        public virtual bool CopyTipContentToTemp(string dqdm, string dwdm = "")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE validtiptemp tv , validtip ov SET tv.TipContent=ov.TipContent WHERE ov.FType=2 AND ov.`TipContent`<>'' " +
                "AND tv.DWDM=ov.DWDM AND tv.ZXXCFXXLB=ov.ZXXCFXXLB " +
                " AND tv.GJCF=ov.GJCF AND tv.Reserved=ov.Reserved AND tv.FormulaID=ov.FormulaID ");
            // A given dwdm scopes the copy to that unit. Otherwise dqdm is used as a prefix, and
            // an empty dqdm then matches every non-null DQDM.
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
        /// Deletes rows whose DQDM starts with dqdm, optionally only those whose JBDM contains one
        /// of the vaildateRange entries; a null list skips that filter. dataDBName qualifies the
        /// table as in Delete, and trans is used when given.
        /// </summary>
        public bool DeleteByDQDM(DbTransaction trans, string dqdm, List<string> vaildateRange = null, string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(dataDBName))
            {
                dataDBName = dataDBName + ".";
            }
            string sql = string.Empty;
            sql = string.Format("delete from {1}validtip where  dqdm like '{0}%'", dqdm, dataDBName);
            if (vaildateRange != null)
            {
                List<string> itemTyps = new List<string>();
                foreach (string item in vaildateRange)
                {
                    // Each entry is matched anywhere in JBDM, and entries are ORed, so {"j1"}
                    // removes JBDM "j1" and also "j1_3f".
                    itemTyps.Add(String.Format(" JBDM like '%{0}%'", item));
                }

                sql += string.Format(" and ({0})", string.Join(" OR ", itemTyps));
            }
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
            }
            else
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql) > 0;
            }
        }

        /// <summary>
        /// Creates validtiptemp with validtip's structure if it is missing, then empties it, so
        /// each run starts from a blank staging table. The return value reflects only the row count
        /// reported for the TRUNCATE.
        /// </summary>
        public virtual bool CreateVaildTipTemp()
        {
            // CREATE TABLE ... LIKE copies column definitions and indexes but no rows.
            string sql = "CREATE TABLE IF NOT EXISTS validtiptemp LIKE validtip;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
            sql = "TRUNCATE TABLE  validtiptemp;";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sql)>0;
        }

        /// <summary>
        /// 根据单位代码返回出情况
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public virtual DataTable GetDateHaseTipContentByDWDM(string dwdm)
        {
            // Rows of one DWDM with FType 2 and non-empty tipContent; LENGTH > 0 also leaves NULL
            // out.
            string sql = string.Format(@"SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' and LENGTH(tipContent)>0 AND FType=2", dwdm);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// The condition 1=2 matches no row, so the result carries validtip's columns with no data,
        /// usable as an empty table with the right schema.
        /// </summary>
        public DataTable GetDatTable()
        {
            string sql = "SELECT  * FROM validtip where 1=2 ";
           
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// Appends every validtiptemp row to validtip through an explicit column list, so the copy
        /// does not depend on column order; the staging table is left as it is.
        /// </summary>
        public bool CopyDataFromTemp()
        {
            string sql = "insert into validtip (DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, DWOption, DQDM, Formula, FType, JBDM, TipContent, Fresult, DYOption, ERRORINFO, CELLField) select DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, DWOption, DQDM, Formula, FType, JBDM, TipContent, Fresult, DYOption, ERRORINFO, CELLField from validtiptemp";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }

        /// <summary>
        /// Removes rows of one DWDM whose JBDM contains any of the four listed codes; in LIKE each
        /// underscore matches any single character.
        /// </summary>
        public void RemoveFTableData(string dwdm)
        {
            string sql = string.Format("DELETE FROM validtip WHERE (jbdm like'%j1_3f%' OR  jbdm  like'%j2_3f%' OR  jbdm  like'%j2_2f%' OR  jbdm  like'%j1_2f%' )AND  DWDM='{0}'", dwdm);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// Deletes, across all units, FType 1 rows with DYOption 1 that hold tip content.
        /// </summary>
        public virtual void DeleteSystemFormulaValidtipTipContentHasValue()
        {
            string sql = "DELETE FROM validtip WHERE FType=1 AND DYOption=1 AND LENGTH(TipContent)>0";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// With no id list every DYOption 1 row is deleted. Otherwise the listed formulas, given as
        /// a quoted comma-separated list, are kept and the rest are removed.
        /// </summary>
        public virtual bool DeleteSystemFormulaNotInFormulaIds(string formulaIds)
        {

            string sql;
            sql = string.IsNullOrEmpty(formulaIds) ? "delete from validtip where DYOption=1" : string.Format("delete from validtip where DYOption=1 and FormulaID not in ({0})", formulaIds);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }
        /// <summary>
        /// 最终重组校验结果
        /// </summary>
        /// <param name="validType"></param>
        /// <param name="existsCustomFormulaItems"></param>
        /// <param name="curDQDM"></param>
        /// <param name="jtableTypes"></param>
        public virtual void FinalReorganizeValidTips(ValidTypeOptions validType, bool existsCustomFormulaItems, string curDQDM, List<string> jtableTypes)
        {
            // Rebuilds validtip through validtiptemp, which must already exist. First, current tip
            // contents are copied onto rows already in validtiptemp. Then a batch of INSERT ...
            // SELECT statements copies the validtip rows chosen by validType, jtableTypes and
            // curDQDM into validtiptemp. Finally validtip is dropped and validtiptemp is renamed
            // to validtip, so rows that no statement copied are gone after the swap.
            string sql;
            // The match uses dwdm, FormulaID and ZXXCFXXLB only, not GJCF or Reserved; when
            // several stored rows share those three values, one of them supplies the content.
            sql = "update validtiptemp vt join validtip v on vt.dwdm=v.dwdm and vt.FormulaID=v.FormulaID and vt.ZXXCFXXLB=v.ZXXCFXXLB set vt.TipContent = v.TipContent;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

            // The JBDM prefixes visited by the per-table loops below; those loops copy no row
            // whose JBDM starts with none of them.
            List<string> jbdms = new List<string>() { "j1", "j2", "j3", "j4", "j5", "jb" };
            //当前地区的校验参数条件
            string strSql = String.Empty;
            StringBuilder sbAll = new StringBuilder();

            // This branch copies every DYOption 0 and 2 row unconditionally and then decides, case
            // by case, which DYOption 1 rows join them.
            if (validType == ValidTypeOptions.IncludeDwAndDq)
            {
                //单位＋地区
                strSql = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=0 OR DYOption=2;";
                sbAll.Append(strSql);
                // The cf case applies only when jtableTypes holds exactly the single entry "cf".
                if (jtableTypes.Count == 1 && jtableTypes[0] == "cf")
                {
                    // For curDQDM "00", DYOption 1 rows are split by JBDM. Rows outside j3, j4, j5
                    // and jb (a NULL JBDM counts as '') must join schoolinfo with an xxlbdm other
                    // than 415, 414 and 412. Rows in j3, j4, j5 and jb are copied without that
                    // join.
                    if (curDQDM == "00")
                    {
                        strSql = "INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s on v.dwdm=s.xxdm WHERE DYOption=1 AND s.xxlbdm NOT IN(415, 414, 412) AND IFNULL(v.jbdm,'') NOT IN('j3','j4','j5','jb');";
                        sbAll.Append(strSql);
                        strSql = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=1 AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');";
                        sbAll.Append(strSql);
                    }
                    else
                    {
                        //高中体检 所有公式
                        if (curDQDM != UserContext.Instance.Account.DQDM)
                        {
                            // When curDQDM differs from UserContext.Instance.Account.DQDM, rows
                            // outside the curDQDM prefix are copied whole. The two statements that
                            // follow apply the same split as the "00" case to rows inside the
                            // prefix.
                            strSql = string.Format(
                                "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND DYOption=1;", curDQDM);
                            sbAll.Append(strSql);
                        }
                        strSql = string.Format("INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s on v.dwdm=s.xxdm WHERE v.DQDM LIKE '{0}%' AND DYOption=1 AND s.xxlbdm NOT IN(415, 414, 412) AND IFNULL(v.jbdm,'') NOT IN('j3','j4','j5','jb');", curDQDM);
                        sbAll.Append(strSql);
                        strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM LIKE '{0}%' AND DYOption=1 AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');", curDQDM);
                        sbAll.Append(strSql);
                    }
                }
                else
                {
                    for (int i = 0; i < jbdms.Count; i++)
                    {
                        string jbdm = jbdms[i];
                        // A table type listed in jtableTypes copies only rows outside the curDQDM
                        // prefix, and only when curDQDM is set, is not "00" and differs from the
                        // account's DQDM. A table type not listed copies all its DYOption 1 rows.
                        if (jtableTypes.Contains(jbdm))
                        {
                            //当前地区的非其他单位公式、除当前地区以外的地区公式
                            if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                            {
                                strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND DYOption=1 AND JBDM LIKE '{1}%';", curDQDM, jbdm);
                                sbAll.Append(strSql);
                            }

                        }
                        else
                        {
                            //国检和其他范围内的公式
                            strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=1 AND JBDM LIKE '{0}%';", jbdm);
                            sbAll.Append(strSql);
                        }
                    }
                }
            }
            else if (validType == ValidTypeOptions.IncludeDq)
            {
                //地区
                strSql = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=1;";
                // This branch mirrors the one above with the roles swapped: every DYOption 1 row
                // is copied, and the same cf and per-table rules decide which DYOption 0 and 2
                // rows follow.
                sbAll.Append(strSql);
                if (jtableTypes.Count == 1 && jtableTypes[0] == "cf")
                {
                    if (curDQDM == "00")
                    {
                        strSql = "INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s on v.dwdm=s.xxdm WHERE (DYOption=0 OR DYOption=2) AND s.xxlbdm NOT IN(415, 414, 412) AND IFNULL(v.jbdm,'') NOT IN('j3','j4','j5','jb');";
                        sbAll.Append(strSql);
                        strSql = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE (DYOption=0 OR DYOption=2) AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');";
                        sbAll.Append(strSql);
                    }
                    else
                    {
                        //高中体检 所有公式
                        if (curDQDM != UserContext.Instance.Account.DQDM)
                        {
                            strSql = string.Format(
                                "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND (DYOption=0 OR DYOption=2);", curDQDM);
                            sbAll.Append(strSql);
                        }
                        strSql = string.Format("INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s on v.dwdm=s.xxdm WHERE v.DQDM LIKE '{0}%' AND (DYOption=0 OR DYOption=2) AND s.xxlbdm NOT IN(415, 414, 412) AND IFNULL(v.jbdm,'') NOT IN('j3','j4','j5','jb');", curDQDM);
                        sbAll.Append(strSql);
                        strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip  WHERE DQDM LIKE '{0}%' AND (DYOption=0 OR DYOption=2) AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');", curDQDM);
                        sbAll.Append(strSql);
                    }
                }
                else
                {
                    for (int i = 0; i < jbdms.Count; i++)
                    {
                        string jbdm = jbdms[i];
                        if (jtableTypes.Contains(jbdm))
                        {
                            if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                            {
                                strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND (DYOption=0 OR DYOption=2) AND JBDM LIKE '{1}%';", curDQDM, jbdm);
                                sbAll.Append(strSql);
                            }

                        }
                        else
                        {
                            //国检和其他范围内的公式
                            strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE (DYOption=0 OR DYOption=2) AND JBDM LIKE '{0}%';", jbdm);
                            sbAll.Append(strSql);
                        }
                    }
                }
            }
            else if (validType == ValidTypeOptions.IncludeDw)
            {
                //文件管理
                if (jtableTypes.Count == 1 && jtableTypes[0] == "cf")
                {
                    // The cf rules here carry no DYOption condition, so they select rows of every
                    // DYOption, and nothing is copied unconditionally beforehand.
                    if (curDQDM == "00")
                    {
                        strSql = "INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s on v.dwdm=s.xxdm WHERE s.xxlbdm NOT IN(415, 414, 412) AND IFNULL(v.jbdm,'') NOT IN('j3','j4','j5','jb');";
                        sbAll.Append(strSql);
                        strSql = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');";
                        sbAll.Append(strSql);
                    }
                    else
                    {
                        //高中体检 所有公式
                        if (curDQDM != UserContext.Instance.Account.DQDM)
                        {
                            strSql = string.Format(
                                "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%';", curDQDM);
                            sbAll.Append(strSql);
                        }
                        strSql = string.Format("INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s on v.dwdm=s.xxdm WHERE v.DQDM LIKE '{0}%' AND s.xxlbdm NOT IN(415, 414, 412) AND IFNULL(v.jbdm,'') NOT IN('j3','j4','j5','jb');", curDQDM);
                        sbAll.Append(strSql);
                        strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM LIKE '{0}%' AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');", curDQDM);
                        sbAll.Append(strSql);
                    }
                }
                else
                {
                    for (int i = 0; i < jbdms.Count; i++)
                    {
                        string jbdm = jbdms[i];
                        if (jtableTypes.Contains(jbdm))
                        {
                            // For a listed table type with existsCustomFormulaItems, DYOption 0
                            // and 2 rows are copied only from outside the curDQDM prefix, under
                            // the usual curDQDM condition. Without it, all DYOption 0 and 2 rows
                            // with that prefix are copied. DYOption 1 rows outside the prefix then
                            // follow under the same condition.
                            if (existsCustomFormulaItems)
                            {
                                //非其他单位公式
                                if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                                {
                                    strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND (DYOption=0 OR DYOption=2) AND JBDM LIKE '{1}%';", curDQDM, jbdm);
                                    sbAll.Append(strSql);
                                }

                            }
                            else
                            {
                                //当前地区公式
                                strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE (DYOption=0 OR DYOption=2) AND JBDM LIKE '{0}%';", jbdm);
                                sbAll.Append(strSql);
                            }

                            //当前地区的非其他单位公式、除当前地区以外的地区公式
                            if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                            {
                                strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND DYOption=1 AND JBDM LIKE '{1}%';", curDQDM, jbdm);
                                sbAll.Append(strSql);
                            }

                        }
                        else
                        {
                            //国检和其他范围内的公式
                            strSql = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE JBDM LIKE '{0}%';", jbdm);
                            // A table type not listed copies every row with that JBDM prefix,
                            // whatever its DYOption.
                            sbAll.Append(strSql);
                        }
                    }
                }
            }

            // All chosen inserts run as one multi-statement command, and the command is skipped
            // when nothing was batched.
            if (sbAll.Length > 0)
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sbAll.ToString());
            }
            // The drop and rename run whether or not any insert was batched, so validtip ends up
            // holding exactly what validtiptemp holds at this point. Between the two statements no
            // validtip table exists.
            strSql = "DROP TABLE validtip;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
            strSql = "RENAME TABLE validtiptemp TO validtip;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);

        }

        /// <summary>
        /// Logger used by the catch blocks, which log the exception before rolling back, rethrowing
        /// or recording a false result.
        /// </summary>
        public ILog Loger = LogManager.GetLogger("MySqlDALValidTip");
    }
}
