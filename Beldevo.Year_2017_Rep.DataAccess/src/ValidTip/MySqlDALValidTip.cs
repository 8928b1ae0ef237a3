/*
 * Stores and queries formula validation messages in the MySQL validtip table, building every
 * statement as SQL text and running it through the shared DataBaseHelper. The write paths for one
 * unit (DWDM) take a pooled connection and a transaction, read the unit's stored rows first, and
 * then delete, update or insert rows so that TipContent written by an earlier run survives a
 * rerun. The query methods filter and page messages for one unit or for a region code prefix, and
 * join school and region names in. CreateVaildTipTemp must run before TipContent is copied into
 * the validtiptemp staging table and before its rows are copied back with CopyDataFromTemp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using MySql.Data.Common;
using MySql.Data;
using MySql.Data.MySqlClient;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.DataAccess.Helper;
using log4net;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.ValidTip
{
    /// <summary>
    /// 数据层
    /// </summary>
    public class MySqlDALValidTip : IDALValidTip
    {
        /// <summary>
        /// log4net logger; caught exceptions are written at Debug level, then rethrown or turned
        /// into a false result.
        /// </summary>
        public ILog Loger = LogManager.GetLogger("MySqlDALValidTip");

        /// <summary>
        /// Escapes the value with MySqlHelper.EscapeString for use inside single-quoted literals.
        /// Null stays null, which AppendFormat writes as nothing, so '{0}' becomes ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Runs the generated insert inside sqlTrans when one is given, otherwise on its own. It
        /// returns true without looking at the affected row count.
        /// </summary>
        private bool AddSql(ModelValidtip model, DbTransaction sqlTrans)
        {
            StringBuilder strSql = GetInsertSql(model); ;
            if (sqlTrans == null) DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString());
            else DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString());
            return true;
        }
        #region sql模型
        /// <summary>
        /// Builds an insert that lists only the columns whose model value is non-null, so omitted
        /// columns take their table defaults. Example: DWDM "A1" and FType 2 with everything else
        /// null gives insert into validtip(DWDM,FType) values ('A1',2) ;
        /// </summary>
        private StringBuilder GetInsertSql(ModelValidtip model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder deta = new StringBuilder();
            StringBuilder value = new StringBuilder();
            if (model.DWDM != null)
            {
                deta.Append("DWDM,");
                value.AppendFormat("'{0}',", EscapeSql(model.DWDM));
            }
            if (model.ZXXCFXXLB != null)
            {
                deta.Append("ZXXCFXXLB,");
                value.AppendFormat("{0},", model.ZXXCFXXLB);
            }
            if (model.GJCF != null)
            {
                deta.Append("GJCF,");
                value.AppendFormat("{0},", model.GJCF);
            }
            if (model.Reserved != null)
            {
                deta.Append("Reserved,");
                value.AppendFormat("{0},", model.Reserved);
            }
            // FormulaID is skipped when it is empty as well as when it is null, unlike the other
            // string columns.
            if (model.FormulaID != null && model.FormulaID != "")
            {
                deta.Append("FormulaID,");
                value.AppendFormat("'{0}',", EscapeSql(model.FormulaID));
            }
            if (model.DWOption != null)
            {
                deta.Append("DWOption,");
                value.AppendFormat("{0},", model.DWOption);
            }
            if (model.DQDM != null)
            {
                deta.Append("DQDM,");
                value.AppendFormat("'{0}',", EscapeSql(model.DQDM));
            }
            if (model.Formula != null)
            {
                deta.Append("Formula,");
                value.AppendFormat("'{0}',", EscapeSql(model.Formula));
            }
            if (model.FType != null)
            {
                deta.Append("FType,");
                value.AppendFormat("{0},", model.FType);
            }
            if (model.JBDM != null)
            {
                deta.Append("JBDM,");
                value.AppendFormat("'{0}',", EscapeSql(model.JBDM));
            }
            if (model.TipContent != null)
            {
                deta.Append("TipContent,");
                value.AppendFormat("'{0}',", EscapeSql(model.TipContent));
            }
            if (model.Fresult != null)
            {
                deta.Append("Fresult,");
                value.AppendFormat("'{0}',", EscapeSql(model.Fresult));
            }
            if (model.DYOption != null)
            {
                deta.Append("DYOption,");
                value.AppendFormat("{0},", model.DYOption);
            }
            if (model.ERRORINFO != null)
            {
                deta.Append("ERRORINFO,");
                value.AppendFormat("'{0}',", EscapeSql(model.ERRORINFO));
            }
            if (model.CELLField != null)
            {
                deta.Append("CELLField,");
                value.AppendFormat("'{0}',", EscapeSql(model.CELLField));
            }
            strSql.Append("insert into validtip(");
            // Remove drops the trailing comma from each list. If every field is null, both lists
            // are empty and Remove(-1) throws ArgumentOutOfRangeException.
            strSql.Append(deta.ToString().Remove(deta.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(value.ToString().Remove(value.Length - 1));
            strSql.Append(") ;");
            return strSql;
        }

        /// <summary>
        /// Unlike the insert, every non-key column is written, and a null model value sets the
        /// column to NULL instead of leaving it unchanged. The five key fields DWDM, ZXXCFXXLB,
        /// GJCF, Reserved and FormulaID pick the row. Returns true only when ExecuteNonQuery
        /// reports at least one affected row.
        /// </summary>
        private bool UpdateSql(ModelValidtip model, DbTransaction sqlTrans)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update validtip set ");
            if (model.DWOption != null)
                strSql.AppendFormat("DWOption={0},", model.DWOption);
            else
                strSql.Append("DWOption= null ,");
            if (model.DQDM != null)
                strSql.AppendFormat("DQDM='{0}',", EscapeSql(model.DQDM));
            else
                strSql.Append("DQDM= null ,");
            if (model.Formula != null)
                strSql.AppendFormat("Formula='{0}',", EscapeSql(model.Formula));
            else
                strSql.Append("Formula= null ,");
            if (model.FType != null)
                strSql.AppendFormat("FType={0},", model.FType);
            else
                strSql.Append("FType= null ,");
            if (model.JBDM != null)
                strSql.AppendFormat("JBDM='{0}',", EscapeSql(model.JBDM));
            else
                strSql.Append("JBDM= null ,");
            if (model.TipContent != null)
                strSql.AppendFormat("TipContent='{0}',", EscapeSql(model.TipContent));
            else
                strSql.Append("TipContent= null ,");
            if (model.Fresult != null)
                strSql.AppendFormat("Fresult='{0}',", EscapeSql(model.Fresult));
            else
                strSql.Append("Fresult= null ,");
            if (model.DYOption != null)
                strSql.AppendFormat("DYOption={0},", model.DYOption);
            else
                strSql.Append("DYOption= null ,");
            if (model.ERRORINFO != null)
                strSql.AppendFormat("ERRORINFO='{0}',", EscapeSql(model.ERRORINFO));
            else
                strSql.Append("ERRORINFO= null ,");
            if (model.CELLField != null)
                strSql.AppendFormat("CELLField='{0}',", EscapeSql(model.CELLField));
            else
                strSql.Append("CELLField= null ,");

            // Each branch above ends with a comma, so the last comma is the trailing one from the
            // CELLField branch, and removing it leaves a valid SET list.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);

            // The five key fields form the WHERE clause, e.g. DWDM='A1' and ZXXCFXXLB=1 and GJCF=0
            // and Reserved=0 and FormulaID='F1'.
            strSql.AppendFormat(
            " where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;", EscapeSql(model.DWDM), model.ZXXCFXXLB, model.GJCF, model.Reserved, EscapeSql(model.FormulaID));
            int n1 = DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString());
            if (n1 > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes the message identified by the same five-field key that UpdateSql uses; returns
        /// true when at least one row was removed.
        /// </summary>
        private bool DeleteSql(string DWDM, int ZXXCFXXLB, int GJCF, int Reserved, string FormulaID, DbTransaction sqlTrans)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from validtip ");
            strSql.AppendFormat(
            " where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}' ;", EscapeSql(DWDM), ZXXCFXXLB, GJCF, Reserved, EscapeSql(FormulaID));

            int n = DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql.ToString());
            if (n > 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region IDALValidTip Members
        /// <summary>
        /// Deletes all of the unit's messages in the current database, limited to _FormulaIds when
        /// that is given, and runs outside any transaction.
        /// </summary>
        public bool DeleteByDWDM(string DWDM, string _FormulaIds)
        {
            return Delete(null, DWDM, null, _FormulaIds);
        }

        public bool Delete(DbTransaction trans, string dwdm,string dataDBName="",string _FormulaIds=null,string JBDM=null)
        {
            // A database name becomes a table prefix, e.g. mydb gives mydb.validtip. Null or empty
            // keeps the current database.
            if (!String.IsNullOrEmpty(dataDBName)) dataDBName += ".";
            string strSql = String.Empty;
            strSql = String.Format("delete from {1}validtip where  DWDM = '{0}'", EscapeSql(dwdm), dataDBName);
            if (!String.IsNullOrEmpty(JBDM))
            {
                strSql += " and JBDM='"+EscapeSql(JBDM)+"' ";
            }

            // _FormulaIds goes verbatim into IN (...), so it must already be a comma-separated
            // list of quoted ids, e.g. 'F1','F2'.
            if (_FormulaIds != null)    
                strSql += string.Format("and FormulaID in ({0})", _FormulaIds);

            // Returns false when nothing matched, which is not treated as an error. A null trans
            // runs the delete on its own.
            if (trans == null)
            {
                return (DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql)) > 0;
            }
            return (DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql)) > 0;
        }

        /// <summary>
        /// 批量删除系统注入公式运行校验提示
        /// </summary>
        public virtual bool DeleteSystemFormula(string dwdm,string _FormulaIds)
        {
            // Works like Delete without the JBDM filter or database prefix, but touches only
            // DYOption=1 rows, so the unit's other messages stay.
            string strSql = String.Empty;
            strSql = String.Format("delete from validtip where  DWDM = '{0}' and DYOption=1 ", EscapeSql(dwdm));

            if (_FormulaIds != null)
                strSql += string.Format("and FormulaID in ({0})", _FormulaIds);

            return (DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql)) > 0;
        }

        /// <summary>
        /// Rebuilds one unit's messages while keeping TipContent that an earlier, possibly
        /// interrupted run already stored. All items are taken to share the DWDM of the first one.
        /// Returns true when every unchecked item found stored content and false when some were
        /// inserted fresh. An exception rolls the transaction back and is rethrown.
        /// </summary>
        public bool InsertModelValidtipListFromDbTipContent(List<ModelValidtip> __ModelValidtip)
        {
            // An empty list does nothing and counts as success.
            if (__ModelValidtip.Count == 0) return true;
            bool result = true;
           
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                DbTransaction tran = conn.BeginTransaction();
                try
                {
                    // The stored content is read before the delete below, which would otherwise
                    // erase it.
                    using (DataTable dt = GetCachedTableHaveTipContent(__ModelValidtip[0].DWDM))
                    {
                        // Inside the transaction, removes every validtip row of the unit whatever
                        // its formula or JBDM. The matched items are then re-inserted.
                        Delete(tran, __ModelValidtip[0].DWDM, null, null);
                        if (dt != null)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                #region 构建检索条件

                                // Columns are read by position and must follow the SELECT order in
                                // GetCachedTableHaveTipContent: ZXXCFXXLB, GJCF, Reserved,
                                // FormulaID, tipContent.
                                short ZXXCFXXLB = dt.Achieve<short>(i, 0);
                                short GJCF = dt.Achieve<short>(i, 1);
                                int Reserved = dt.Achieve<int>(i, 2);
                                string FormulaID = dt.Achieve<string>(i, 3);
                                #endregion

                                //这里检索当前数据行的检索对象
                                ModelValidtip item = __ModelValidtip.Find(mvt => mvt.ZXXCFXXLB == ZXXCFXXLB && mvt.GJCF == GJCF && mvt.Reserved == Reserved && mvt.FormulaID == FormulaID);
                                // A stored row with no matching item is not re-inserted, so its
                                // message is gone after the commit.
                                if (item == null) continue;
                                string newValue = dt.Achieve<string>(i, 4);
                                item.TipContent = newValue;
                                // Check marks the item as handled, so the second loop does not
                                // insert it again.
                                item.Check = true;

                                AddSql(item, tran);
                            }
                        }
                    }                
                    //开始处理剩下的部分
                    foreach (ModelValidtip item in __ModelValidtip)
                    {                    
                        // Only items that are still unchecked are inserted here. An item that
                        // arrived with Check already true and had no stored row is neither
                        // inserted nor counted as a failure.
                        if (!item.Check)
                        {
                            AddSql(item, tran);//增加 
                            result = false;
                        }
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    tran.Rollback();
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// 这里记差运行公式提示，结果追加至AllModelModelValidtipList临时表
        /// </summary>
        public bool InsertModelValidtipListFromDbTipContentTempCheck(List<ModelValidtip> __ModelValidtip, List<ModelValidtip> AllModelModelValidtipList,object obj)
        {
            // Reads each unchecked item's stored TipContent and writes nothing to the database.
            // Content longer than 4 characters marks the item checked: a 5-character text does,
            // while a 4-character one leaves the result false.
            if (__ModelValidtip.Count == 0) return true;
            bool result = true;
            //开始处理剩下的部分
            foreach (ModelValidtip item in __ModelValidtip)
            {
                if (!item.Check)
                {
                    try
                    {
                        string newValue = GetTipContent(item);
                        if (newValue != null && newValue.Length > 4)
                        {
                            item.Check = true;//尝试重新标记 
                        }
                        else
                        {
                            result = false;
                        }

                        // TipContent is replaced even when the lookup returned null or short text,
                        // and the item is added to the shared list either way.
                        item.TipContent = newValue;
                        // obj must be the single lock object shared by every caller that adds to
                        // the same AllModelModelValidtipList, because List<T> is not thread-safe.
                        lock (obj)
                        {
                            AllModelModelValidtipList.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed lookup is logged, the item is not added, and the overall result
                        // becomes false instead of an exception being thrown.
                        Loger.Debug(ex);
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reconciles a unit's new results with its stored rows in one transaction. Each item is
        /// matched against a cached copy of the unit's rows. Stored rows that remain unmatched and
        /// whose FormulaID is in _FormulaIds are then deleted. Returns false when any item stays
        /// unchecked; an exception rolls back and is rethrown.
        /// </summary>
        public bool UpdateModelValidtipList(List<ModelValidtip> __ModelValidtip, List<string> _FormulaIds)
        {

            if (__ModelValidtip.Count == 0) return true;
            
            // Read before the transaction starts. CheckRemoveForTipInfoExists removes rows from
            // this table as items match, so at the end only the stored rows that no item claimed
            // are left.
            DataTable dt =GetCachedTable(__ModelValidtip[0].DWDM);

            bool result = true;

            ConnectionBase conn = ConnectionManager.Instance.Pop();
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                DbTransaction tran = conn.BeginTransaction();
                try
                {                    
                    string whereStr;
                    ModelValidtip tempRow;
                    bool tipMetaDataExists;
                    #region 检测
                    foreach (ModelValidtip item in __ModelValidtip)
                    {
                        // This filter uses DataTable.Select syntax over the cached columns with
                        // the five-field key, e.g. DWDM='A1' and FormulaID='F1' and ZXXCFXXLB=1
                        // and GJCF=0 and Reserved=0.
                        whereStr = string.Format("DWDM='{0}' and FormulaID='{1}' and ZXXCFXXLB={2} and GJCF={3} and Reserved={4}", item.DWDM, item.FormulaID, item.ZXXCFXXLB, item.GJCF, item.Reserved);
                        tempRow = null;
                        tipMetaDataExists = CheckRemoveForTipInfoExists(dt, whereStr, out tempRow);
                        // A checked item that has a stored row means the check now passes, so the
                        // old message row is deleted. A checked item with no stored row needs no
                        // action.
                        if (item.Check && tipMetaDataExists != false)
                        {
                            DeleteSql(item.DWDM, item.ZXXCFXXLB, item.GJCF, item.Reserved, item.FormulaID, tran);//删除 
                        }
                        else if (!item.Check && tipMetaDataExists != false)
                        {
                            //数据存在则是更新
                            if (tempRow != null)
                            {
                                // An unchecked item takes over the stored TipContent. Text of at
                                // least 4 characters marks it checked before the row is updated in
                                // place.
                                item.TipContent = tempRow.TipContent;
                                if (item.TipContent != null && item.TipContent.Length >= 4)
                                {
                                    item.Check = true;//尝试重新标记 
                                }
                                try
                                {
                                    UpdateSql(item, tran);//更新
                                }
                                catch (Exception ex)
                                {
                                    Loger.Debug(ex);
                                    throw;
                                }
                            }
                        }
                        else if (!item.Check && !tipMetaDataExists)
                        {
                            try
                            {
                                // Unchecked and not yet stored: inserted as a new message row.
                                AddSql(item, tran); //增加
                            }
                            catch (Exception ex)
                            {
                                Loger.Debug(ex);
                                throw;
                            }
                        }

                        // Any item still unchecked at this point makes the method return false.
                        if (!item.Check) result = false;
                    } 
                    #endregion

                    #region 更新
                    //需要更新的 ： 删除DataTable里面的预置公式上的备注   
                    string formulaId;
                    string dwdm_d;
                    short zxxcfxxlb;
                    short gjcf;
                    int reserved;
                    // Deletes leftover stored rows that belong to the formulas just run
                    // (_FormulaIds) but produced no item this time. Leftover rows of other
                    // formulas stay.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Columns are read by name, so GetCachedTable must keep these column
                        // names.
                        formulaId = dt.Achieve<string>(i, "FormulaID");
                        if (_FormulaIds.Contains(formulaId))
                        {
                            dwdm_d = dt.Rows[i]["DWDM"].ToString();
                            zxxcfxxlb = dt.Achieve<short>(i, "ZXXCFXXLB");
                            gjcf = dt.Achieve<short>(i, "GJCF");
                            reserved = dt.Achieve<int>(i, "Reserved");
                            DeleteSql(dwdm_d, zxxcfxxlb, gjcf, reserved, formulaId, tran);
                        }
                    }
                    #endregion
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    tran.Rollback();
                    // The connection is closed here and disposed again in finally. Dispose also
                    // runs on success.
                    conn.Close();
                    throw ex;
                }
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// 获取提示信息
        /// </summary>
        protected virtual string GetTipContent(ModelValidtip item)
        {
            // Looks up the stored TipContent for the five-field key; subclasses can override this
            // lookup.
            string sql = string.Format("SELECT validtip.TipContent FROM validtip  where DWDM='{0}' and ZXXCFXXLB={1} and GJCF={2} and Reserved={3} and FormulaID='{4}'", EscapeSql(item.DWDM), item.ZXXCFXXLB, item.GJCF, item.Reserved, EscapeSql(item.FormulaID));
            return DataBaseHelper.ExecuteScalar<string>(sql);
        }

        /// <summary>
        /// 获取缓存表
        /// </summary>
        protected virtual DataTable GetCachedTable(string DWDM)
        {
            // Returns all of the unit's rows, with the column names that UpdateModelValidtipList
            // reads by name.
            string sql = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}'", EscapeSql(DWDM));
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 判断是否已经运行过了，有时候因为网络原因，导致只运行了一半
        /// </summary>
        protected virtual DataTable GetCachedTableHaveTipContent(string DWDM)
        {
            // Returns only rows whose TipContent has at least one character, that is, results
            // already written by an earlier run for the unit.
            string sql = string.Format("SELECT ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' AND  LENGTH(validtip.TipContent) >=1 ", EscapeSql(DWDM));//只有大于0的才需要判断哈
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 取数据集表 是否存在 也顺便进行类型转换吧
        /// </summary>
        public bool CheckRemoveForTipInfoExists(System.Data.DataTable dt, string rowFilter, out ModelValidtip row)
        {
            row = null;
            // Every row matching the filter is removed from dt, and row ends up as the model built
            // from the last match. For example, two rows with the same key are both removed and
            // the second is returned. Returns true when anything matched.
            DataRow[] rows = dt.Select(rowFilter);
            if (rows != null && rows.Length > 0)
            {
                foreach (DataRow item in rows)
                {
                    row = new ModelValidtip(item);
                    dt.Rows.Remove(item);
                }
                return true;
            }
            return false;
        }

      

        /// <summary>
        /// 更新检测结果
        /// </summary>
        public bool UpdateTipContent(ModelValidtip item, string newTipContent)
        {
            // TipContent is argument {5}, the last one, so the key values keep positions 0 to 4.
            // Returns true when at least one row was affected.
            string sql = string.Format("UPDATE validtip SET TipContent='{5}' where DWDM='{0}' and ZXXCFXXLB='{1}' and GJCF={2} and Reserved={3} and FormulaID='{4}'", EscapeSql(item.DWDM), item.ZXXCFXXLB, item.GJCF, item.Reserved, EscapeSql(item.FormulaID), EscapeSql(newTipContent));
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }

        /// <summary>
        /// 查询提示信息
        /// </summary>
        public ObservableCollection<ModelValidtip> Select(string formulaRunIds, string dwdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, bool? tipType = null, int? Reserved = null, string table = "validtip")
        {
            ObservableCollection<ModelValidtip> result = new ObservableCollection<ModelValidtip>();
            StringBuilder sb = new StringBuilder();
            // The fragment has no leading SELECT; it is handed to BuildPageSql with the sort and
            // paging arguments before it is run.
            sb.AppendFormat(" * FROM {1} where DWDM='{0}'", EscapeSql(dwdm), table);
            if (zxxcfxxlb.HasValue)
                sb.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            if (gjcf.HasValue)
                sb.AppendFormat(" and gjcf={0} ", gjcf);
            if (ftype.HasValue)
                sb.AppendFormat(" and FType={0} ", ftype);
            // tipType true keeps rows with non-empty TipContent and false keeps rows where it is
            // empty. Rows whose TipContent is NULL match neither comparison.
            if (tipType.HasValue)
                sb.AppendFormat(" and TipContent{0}'' ", tipType.GetValueOrDefault() && tipType.HasValue ? "!=" : "=");
            if (Reserved.HasValue)
                sb.AppendFormat(" and Reserved={0} ", Reserved);
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                // formulaRunIds goes in verbatim and must already be a quoted, comma-separated id
                // list.
                sb.AppendFormat(" and  FormulaID in ({0}) ", formulaRunIds);
            }

            BuildPageSql(sortColumnName, isAsc, limitIndex, limitLength, sb);
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                while (reader.Read())
                {
                    result.Add(new ModelValidtip(reader));
                }
            }
            return result;
        }

        /// <summary>
        /// Maps isAsc to "asc" or "desc" and passes the paging and sort values, together with sb,
        /// to SqlStringHelper.BuildPageSql.
        /// </summary>
        private void BuildPageSql(string sortColumnName, bool isAsc, int limitIndex, int limitLength, StringBuilder sb)
        {
            SqlStringHelper.BuildPageSql(limitIndex, limitLength, sortColumnName, isAsc ? "asc" : "desc", sb);
        }
        /// <summary>
        /// 查询总数
        /// </summary>
        public int Count(string formulaRunIds, string dwdm, int? zxxcfxxlb = null, int? gjcf = null, int? ftype = null, int? Reserved = null, string table = "validtip")
        {
            ObservableCollection<ModelValidtip> result = new ObservableCollection<ModelValidtip>();
            StringBuilder sb = new StringBuilder();
            // Uses the same table and builds the filter clauses in the same order as Select.
            sb.AppendFormat("SELECT count(*) FROM {1} where DWDM='{0}'", EscapeSql(dwdm), table);
            if (zxxcfxxlb.HasValue)
                sb.AppendFormat(" and ZXXCFXXLB={0} ", zxxcfxxlb);
            if (gjcf.HasValue)
                sb.AppendFormat(" and gjcf={0} ", gjcf);
            if (ftype.HasValue)
                sb.AppendFormat(" and FType={0} ", ftype);
            if (Reserved.HasValue)
                sb.AppendFormat(" and Reserved={0} ", Reserved);
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                sb.AppendFormat(" and  FormulaID in ({0}) ", formulaRunIds);
            }
            return DataBaseHelper.ExecuteScalar<int>(sb.ToString());
        }



        /// <summary>
        /// 获取校验结果
        /// </summary>
        public virtual ObservableCollection<ModelValidtip> SelectDQ(int? dYOption, string formulaRunIds, string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip")
        {
            ObservableCollection<ModelValidtip> result = new ObservableCollection<ModelValidtip>();
            StringBuilder sb = new StringBuilder();
            List<string> conditions = new List<string>();
            // The optional filters come first; DYOption, the dqdm prefix and the formula list are
            // appended after them, and all conditions are joined with and.
            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype, tipType);

            StringBuilder sbTemp = new StringBuilder();
            sbTemp.Append("select * FROM validtip ");

            if (dYOption.HasValue)
            {
                conditions.Add(string.Format(" DYOption = {0} ", dYOption));
            }

            if (!string.IsNullOrEmpty(dqdm))
            {
                // dqdm is matched as a prefix, e.g. 3201 keeps rows whose DQDM is 320102 as well
                // as 3201 itself.
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", EscapeSql(dqdm)));
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                conditions.Add(string.Format(" FormulaID in ({0}) ", formulaRunIds));
            }
            if (conditions.Count > 0)
            {
                sbTemp.AppendFormat("WHERE {0}",
                      string.Join(" and ", conditions));
            }

            StringBuilder sbOther1 = new StringBuilder();
            // DWOption 0 rows are school units, joined to schoolinfo by DWDM for the unit name and
            // codes. Rows without a matching school or region are dropped by the inner joins.
            sbOther1.AppendFormat("SELECT v.*,s.XXMC AS DWMC,r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=0 ", sbTemp.ToString());

            StringBuilder sbOther2 = new StringBuilder();
            // DWOption 1 rows are region units: the name comes from regioninfo, Reserved is
            // reported as LSGXDM, and XXLBDM and CXFLDM are 0, so both branches have the same
            // column list for UNION ALL.
            sbOther2.AppendFormat("SELECT v.*,r.DQMC AS DWMC,r.DQMC,v.Reserved AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM FROM ({0}) AS v  JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=1  ", sbTemp.ToString());



            sb.Append("select * from ( ");
            sb.Append(sbOther1.ToString());
            sb.Append(" UNION ALL ");
            sb.Append(sbOther2.ToString());
            sb.Append(" ) as t");

            // The sort column is written into the SQL only when it names a ModelValidtip property,
            // compared case-insensitively. Otherwise no ORDER BY is added and the server decides
            // the row order.
            if (!string.IsNullOrEmpty(sortColumnName) && ModelValidtip.Properties.Contains(sortColumnName, StringComparer.OrdinalIgnoreCase))
            {
                sb.AppendFormat(" order by {0} {1}", sortColumnName, isAsc ? "asc" : "desc");
            }
            // MySQL limit offset,count, e.g. limitIndex 20 and limitLength 10 return rows 21 to
            // 30.
            sb.AppendFormat(" limit {0},{1}", limitIndex, limitLength);

            using (DbDataReader reader = DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                while (reader.Read())
                {
                    result.Add(new ModelValidtip(reader));
                }
            }
            return result;
        }

        /// <summary>
        /// 获取地区校验结果总数
        /// </summary>
        public int CountDQ(int? dYOption, string formulaRunIds, string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null, string table = "validtip")
        {
            ObservableCollection<ModelValidtip> result = new ObservableCollection<ModelValidtip>();
            List<string> conditions = new List<string>();
            // Builds the same where clause as SelectDQ in the same order, but counts directly from
            // validtip without the joins or the DWOption split.
            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype, tipType);
            StringBuilder sbTemp = new StringBuilder();
            sbTemp.Append("SELECT count(*) FROM validtip ");
            if (dYOption.HasValue)
            {
                conditions.Add(string.Format(" DYOption = {0} ", dYOption));
            }
            if (!string.IsNullOrEmpty(dqdm))
            {
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", EscapeSql(dqdm)));
            }
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                conditions.Add(string.Format(" FormulaID in ({0}) ", formulaRunIds));
            }
            if (conditions.Count > 0)
            {
                sbTemp.AppendFormat("WHERE {0}",
                      string.Join(" and ", conditions));
            }

            return DataBaseHelper.ExecuteScalar<int>(sbTemp.ToString());
        }

        /// <summary>
        /// Adds each optional filter as its own condition for the caller to join with and; null or
        /// empty arguments add nothing. jbdms entries become substring matches joined with OR, e.g.
        /// A and B give ( (JBDM like '%A%') OR (JBDM like '%B%') ).
        /// </summary>
        protected void ComboConditions(List<string> conditions, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null)
        {
            if (jbdms != null && jbdms.Length > 0)
            {
                List<string> buffer = new List<string>();
                foreach (string jbdm in jbdms)
                {
                    buffer.Add(string.Format(" (JBDM like '%{0}%') ", EscapeSql(jbdm)));
                }
                conditions.Add(string.Format("( {0} )", string.Join(" OR ", buffer)));
            }
            if (!string.IsNullOrEmpty(FormulaID))
            {
                conditions.Add(string.Format(" FormulaID='{0}' ", EscapeSql(FormulaID)));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" dwdm='{0}' ", EscapeSql(dwdm)));
            }
            if (ftype.HasValue)
            {
                conditions.Add(string.Format(" FType={0} ", ftype.Value));
            }
            if (tipType.HasValue)
            {
                // Same rule as in Select: true means non-empty TipContent and false means empty.
                conditions.Add(string.Format(" TipContent{0}''", tipType.Value ? "!=" : "="));
            }
        }

        /// <summary>
        /// 查询本地区下的所有DWDM
        /// </summary>
        public DataTable SelectDistinctDW(string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null)
        {
            StringBuilder sbTemp = new StringBuilder();
            List<string> conditions = new List<string>();
            // Passing String.Empty for dwdm adds no unit filter, so every unit under the region is
            // listed.
            ComboConditions(conditions, jbdms, null, String.Empty, ftype, tipType);

            StringBuilder sbOther1 = new StringBuilder();
            // School units (DWOption 0) are selected by the DQDM prefix and named from schoolinfo.
            sbOther1.Append("SELECT v.DWDM,s.XXMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=0 ");
            sbOther1.AppendFormat(" AND DQDM LIKE '{0}%'", EscapeSql(dqdm));
            if (conditions.Count > 0)
            {
                sbOther1.AppendFormat("and {0}",
                       string.Join(" and ", conditions));
            }
            sbOther1.Append(" ) AS v  JOIN schoolinfo s ON v.DWDM=s.XXDM ");

            StringBuilder sbOther2 = new StringBuilder();
            // Region units (DWOption 1) are selected by their own DWDM prefix instead, then named
            // from regioninfo by matching DWDM to DQDM.
            sbOther2.Append("SELECT v.DWDM,r.DQMC AS DWMC FROM (SELECT DISTINCT(DWDM) AS DWDM FROM validtip WHERE DWOption=1 ");
            sbOther2.AppendFormat(" AND DWDM LIKE '{0}%'", EscapeSql(dqdm));
            if (conditions.Count > 0)
            {
                sbOther2.AppendFormat("and {0}",
                       string.Join(" and ", conditions));
            }
            sbOther2.Append(") AS v  JOIN regioninfo r ON v.DWDM=r.DQDM ");


            sbTemp.Append(sbOther1.ToString());
            // UNION ALL keeps both lists without removing duplicates across them; each branch is
            // already DISTINCT on DWDM.
            sbTemp.Append(" UNION ALL ");
            sbTemp.Append(sbOther2.ToString());

            return DataBaseHelper.GetDataTable(sbTemp.ToString());
        }

        /// <summary>
        /// 获取不重复的运行公式ID
        /// </summary>
        public DataTable SelectDistinctFormula(int? dYOption, string dqdm, string[] jbdms = null, int? ftype = null, bool? tipType = null)
        {
            StringBuilder sbTemp = new StringBuilder();
            List<string> conditions = new List<string>();
            ComboConditions(conditions, jbdms, null, String.Empty, ftype, tipType);
            // DISTINCT applies to the pair FormulaID, ERRORINFO despite the parentheses, so a
            // formula with two different ERRORINFO texts comes back twice.
            sbTemp.Append("SELECT DISTINCT(FormulaID),ERRORINFO FROM validtip ");
            sbTemp.AppendFormat(" WHERE DQDM LIKE '{0}%'", EscapeSql(dqdm));
            if (dYOption.HasValue)
            {
                
                conditions.Add(string.Format(" DYOption = {0} ", dYOption));
            }
           
            if (conditions.Count > 0)
            {
                sbTemp.AppendFormat("and {0}",
                       string.Join(" and ", conditions));
            }
            return DataBaseHelper.GetDataTable(sbTemp.ToString());
        }
        #endregion

        /// <summary>
        /// Copies TipContent from validtip into matching staged rows of validtiptemp, joining on
        /// the five-field key and using only FType 2 rows with non-empty content. An empty dwdm
        /// widens the scope to every unit whose DQDM starts with dqdm; otherwise only that unit is
        /// used. Returns true when at least one staged row was affected.
        /// </summary>
        public virtual bool CopyTipContentToTemp(string dqdm, string dwdm = "")
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE validtiptemp tv , validtip ov SET tv.TipContent=ov.TipContent WHERE ov.FType=2 AND ov.`TipContent`<>'' AND tv.DWDM=ov.DWDM AND tv.ZXXCFXXLB=ov.ZXXCFXXLB  AND tv.GJCF=ov.GJCF AND tv.Reserved=ov.Reserved AND tv.FormulaID=ov.FormulaID ");
            if (String.IsNullOrEmpty(dwdm))
            {
                strSql.AppendFormat(" and ov.DQDM like '{0}%'", EscapeSql(dqdm));
            }
            else
            {
                strSql.AppendFormat(" and ov.DWDM= '{0}'", EscapeSql(dwdm));
            }
            return DataBaseHelper.ExecuteNonQuery(strSql.ToString()) > 0;
        }

        public bool DeleteByDQDM(DbTransaction trans, string dqdm, List<string> vaildateRange = null, string dataDBName = "")
        {
            if (!String.IsNullOrEmpty(dataDBName)) dataDBName += ".";

            string strSql = String.Empty;
            // Deletes every message whose DQDM starts with dqdm, e.g. 3201 covers 320102.
            // dataDBName is used as a database prefix, as in Delete.
            strSql = String.Format("delete from {1}validtip where  dqdm like '{0}%'", EscapeSql(dqdm), dataDBName);

            // vaildateRange entries become JBDM substring matches joined with OR; null means no
            // JBDM restriction.
            if (vaildateRange != null)
            {
                List<string> zCondition = new List<string>();
                foreach (string item in vaildateRange)
                {
                    zCondition.Add(string.Format(" JBDM like '%{0}%'", EscapeSql(item)));
                }
                strSql += string.Format(" and ({0})", string.Join(" OR ", zCondition));
            }

            // A null trans runs the delete on its own; false only means that nothing matched.
            if (trans == null)
            {
                return (DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql)) > 0;
            }
            return (DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql)) > 0;
        }

        public virtual bool CreateVaildTipTemp()
        {
            // CREATE TABLE ... LIKE copies validtip's columns and indexes. IF NOT EXISTS keeps an
            // existing staging table, and the truncate then empties it so each run starts with no
            // staged rows.
            string strSql = "CREATE TABLE IF NOT EXISTS validtiptemp LIKE validtip;";
            DataBaseHelper.ExecuteNonQuery(strSql);
            strSql = "TRUNCATE TABLE  validtiptemp;";
            return DataBaseHelper.ExecuteNonQuery(strSql) > 0;
        }

        public virtual DataTable GetDateHaseTipContentByDWDM(string dwdm)
        {
            // Returns only the unit's FType 2 rows that already have TipContent, in the same
            // column layout as GetCachedTable.
            string sql = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' and LENGTH(tipContent)>0 AND FType=2", EscapeSql(dwdm));
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);

        }

        public DataTable GetDatTable()
        {
            // The condition 1=2 matches no row, so the result is an empty table that still carries
            // validtip's columns and can serve as a template.
            string strSql = "SELECT  * FROM validtip where 1=2 ";
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }


        public bool CopyDataFromTemp()
        {
            // Copies every staged row back into validtip with its fifteen columns listed
            // explicitly, so both tables must keep those columns. The staging table is not emptied
            // here. Returns true when at least one row was inserted.
            string sql = "insert into validtip (DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, DWOption, DQDM, Formula, FType, JBDM, TipContent, Fresult, DYOption, ERRORINFO, CELLField) select DWDM, ZXXCFXXLB, GJCF, Reserved, FormulaID, DWOption, DQDM, Formula, FType, JBDM, TipContent, Fresult, DYOption, ERRORINFO, CELLField from validtiptemp";
            return DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }
    }
}
