/*
 * Reads and writes one unit's report data, identified by dwdm, through data-access interfaces from
 * DALResolver. The read methods return at most one saved state row, or a DataSet whose tables are
 * renamed to the requested names. The write and delete methods take a connection from
 * ConnectionManager, open it if needed, begin a transaction, and either commit or roll back. The
 * full Save stores the state, replaces the table rows and then runs AddCalculate1. The name
 * lookups return an empty string when nothing is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using log4net;

using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using Beldevo.Year_2017_Rep.IDAL;
using Beldevo.Year_2017_Rep.DataAccess.Account;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// 数据库访问对象
    /// </summary>
    public class DataBaseDataAchieve : IDataAchieve
    {
        /// <summary>
        /// Data access for a school's report tables, their saved state and validation notes; each
        /// write runs in its own transaction on a pooled connection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DataBaseDataAchieve));
       /// <summary>
        /// 获取数据库中的数据
        /// 数据库中的数据最多查找出一条数据来
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            ObservableCollection<ModelJTableDataState> data = dalJTableDataState.Select(dwdm);
            // Zero rows means no state has been saved for this code yet, so callers get null and
            // must handle it.
            if (data.Count == 0)
            {
                return null;
            }
            else if (data.Count == 1)
            {
                return data[0];
            }
            else
            {
                // Two or more rows for one code are not resolved by picking one. The case is
                // logged and the same exception is thrown to the caller.
                Exception ex = new Exception("状态数据出现重复数据");
                log.Error("基表填写", ex);
                throw ex;
            }
        }
        /// <summary>
        ///获取数据库中的数据
        ///数据库表中可能存在重复数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            IDALJTable dalJTable = DALResolver.Instance.Resolve<IDALJTable>();
            DataSet result = dalJTable.Select(dataTableNames, dwdm);
            // Tables are renamed by position, so Select must return them in the order of
            // dataTableNames. For example, names {"A","B"} rename Tables[0] to "A" and Tables[1]
            // to "B". If fewer tables come back, Tables[i] throws.
            for (int i = 0; i < dataTableNames.Length; i++)
            {
                result.Tables[i].TableName = dataTableNames[i];
            }
            return result;
        }
        /// <summary>
        /// 保存记录状态
        /// </summary>
        /// <param name="DataState"></param>
        /// <returns></returns>
        public bool Save(ModelJTableDataState DataState)
        {
            // Line breaks are stripped from ZXXCFExtend before storing it.
            if (!string.IsNullOrEmpty(DataState.ZXXCFExtend))
            {
                DataState.ZXXCFExtend = DataState.ZXXCFExtend.Replace("\n", "").Replace("\r", "");
            }
            IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            // The pooled connection is disposed when the using block ends. It may already be open,
            // which is why the state is checked before Open.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    // Any exception from AddOrUpdate is caught without logging: the transaction is
                    // rolled back and false is returned instead of propagating the error.
                    try
                    {
                        dalJTableDataState.AddOrUpdate(trans, DataState);
                        trans.Commit();
                        return true;
                    }
                    catch
                    {
                        trans.Rollback();
                        return false;
                    }
                }

            }
        }
        /// <summary>
        /// 保存基表数据
        /// </summary>
        /// <param name="DataState">数据状态</param>
        /// <param name="dataTableNames">基表名称</param>
        /// <param name="dataset">基表数据</param>
        /// <returns></returns>
        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            if (!string.IsNullOrEmpty(DataState.ZXXCFExtend))
            {
                DataState.ZXXCFExtend = DataState.ZXXCFExtend.Replace("\n", "").Replace("\r", "");
            }
            // result becomes true only on the commit path, and only once AddCalculate1 (where it
            // runs) has not thrown.
            bool result = false;
            // committed stops the catch from rolling back a transaction that has already been
            // committed. That situation arises when AddCalculate1 throws after Commit.
            bool committed = false;
        
            IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJTable = DALResolver.Instance.Resolve<IDALJTable>();
            
            // rs collects the boolean results of the state write and the table add. A single false
            // means the whole transaction is rolled back.
            List<bool> rs = new List<bool>();
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // DataBase is the name later passed to ChangeToSpecificDataBase. For example, a
                // connection on "rep2016" is switched to SqlHelper.DBDataName, while a connection
                // on "rep2017" keeps its own name.
                string DataBase=string.Empty;
                // A connection whose database name ends in "2016" is switched to
                // SqlHelper.DBDataName before the transaction starts, so the writes go to that
                // database.
                if (conn.Database.EndsWith("2016"))
                {
                     DataBase = SqlHelper.DBDataName;
                     conn.ChangeDatabase(DataBase);
                
                }
                else
                {
                     DataBase = conn.Database;
                }
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        

                        IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
                        // Applies the chosen database inside the transaction as well.
                        accountDAL.ChangeToSpecificDataBase(trans, DataBase);

                        // The state row is written first, inside the same transaction as the table
                        // rows, so both are committed together or rolled back together.
                        rs.Add(dalJTableDataState.AddOrUpdate(trans, DataState));
                        // The old rows are deleted before the add so the dataset replaces them
                        // rather than duplicating them; the delete's result is not checked.
                        dalJTable.Delete(trans, dataTableNames, DataState.DWDM);
               
                        rs.Add(dalJTable.Add(trans, dataset));

                        // For example, rs = {true, false} makes Exists find a false, so the code
                        // rolls back and result stays false. The delete's outcome is not in rs, so
                        // it cannot trigger a rollback.
                        if (!rs.Exists(itor => itor == false))
                        {
                            trans.Commit();
                            committed = true;
                            // Runs only after commit, outside the transaction, so a failure here
                            // cannot undo the saved data (it is logged and false returned); it is
                            // skipped for Access.
                            if (SqlHelper.DataBaseHelper.Manager.DataBaseOption != DataBaseOptions.Access)
                            {
                                dalJTable.AddCalculate1(DataState.DWDM);
                            }
                            result = true;
                        }
                        else
                        {
                            trans.Rollback();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!committed)
                        {
                            trans.Rollback();
                        }
                        // Errors are logged but not rethrown; the caller only sees a false return.
                        log.Error("基表填写保存数据出现错误", ex);
                    }
                }
            }
            // When AddCalculate1 throws after commit, the data is saved but false is still
            // returned.
            return result;
        }
        /// <summary>
        /// 根据地区代码获取地区名称
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public string GJCFDQMC(string dqdm)
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo regionInfo = dalRegion.Select(dqdm,false,"regioninfo","");
            // A missing region gives string.Empty rather than null.
            if (regionInfo != null)
            {
                return regionInfo.DQMC;
            }
            return string.Empty;
        }
        /// <summary>
        /// 根据隶属关系代码获取隶属关系名称
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public string GJCFLSGX(short lsgxdm)
        {
            IDALLsgxdm dalLsgx = DALResolver.Instance.Resolve<IDALLsgxdm>();
            ModelLsgxdmInfo lsgxModel = dalLsgx.Select(lsgxdm);
            // Works like GJCFDQMC: LSGXMC when a record is found, otherwise string.Empty.
            if (lsgxModel != null)
            {
                return lsgxModel.LSGXMC;
            }
            return string.Empty;
        }
        /// <summary>
        /// 删除检验提示信息
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        bool IDataAchieve.DeleteValidtip(string dwdm) { return DeleteValidtip(dwdm, null); }
        /// <summary>
        /// Calls through IDataAchieve arrive here with JBDM null. Direct callers can pass a JBDM,
        /// which both deletes receive as their last argument.
        /// </summary>
        public bool DeleteValidtip(string dwdm,string JBDM=null)
        {
            Ijblrdbvalidtip dalBT = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
            IDALValidTip dalValidtip = DALResolver.Instance.Resolve<IDALValidTip>();
            // The && short-circuits: if the validation-tip delete returns false, DeleteByDWDM is
            // not called and false is returned. Neither delete is given a transaction.
            return dalValidtip.Delete(null, dwdm, null, null, JBDM) && dalBT.DeleteByDWDM(dwdm, JBDM);
        }
        /// <summary>
        /// 删除已填写的数据
        /// </summary>
        /// <param name="dataTableNames"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            bool result = false;
            IDALJTableDataState dalTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJTable = DALResolver.Instance.Resolve<IDALJTable>();
            IDALValidTip dalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
            Ijblrdbvalidtip dalbvalidtip = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {

                        // State, table rows and validation tips are deleted in this order. A throw
                        // from any of them goes to the catch, which rolls back, logs and leaves
                        // result false.
                        dalTableDataState.Delete(trans, dwdm, "");
                        dalJTable.Delete(trans, dataTableNames, dwdm);
                        dalValidTip.Delete(trans, dwdm, "", null, null);
                        // Unlike the three calls above, this one is not passed trans.
                        dalbvalidtip.DeleteByDWDM(dwdm, null);
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写删除数据状态，校验信息，已填写的基表数据出现错误", ex);
                        
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the listed tables' rows for one unit in a transaction; returns false and logs on
        /// error.
        /// </summary>
        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {

            bool result = false;
       
            // Only the table rows are removed here. The saved state and the validation tips are
            // left in place, unlike in DeleteDataStateVaildTipWithJTable.
            IDALJTable dalJTable = DALResolver.Instance.Resolve<IDALJTable>();
              
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        dalJTable.Delete(trans, dataTableNames, dwdm);
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写删除指定表数据出现错误", ex);
                    }
                }
            }
            // false means the delete threw and was rolled back. The error is already logged by
            // then.
            return result;
        }
    }
    

}
