/*
 * Implements IDataAchieve over DAL interfaces resolved from DALResolver, keyed by the unit code
 * dwdm. Reads return the unit's single data-state record or a DataSet of named tables, and the two
 * lookups turn region and lsgx codes into names. Save and the delete methods share one pattern:
 * take a connection from ConnectionManager, open it if needed, run all steps in one transaction,
 * then commit or roll back and report success as a bool.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using System.Collections.Generic;
using log4net;
using System;
using System.Linq;
using System.Data;
namespace Beldevo.JYJF.Simplified
{
    // 
    // 摘要:
    //     数据填写--单机/工作步骤B-填写表格--校内模式
    public class SqliteDataAchieve : IDataAchieve
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SqliteDataAchieve));

        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            System.Collections.ObjectModel.ObservableCollection<ModelJTableDataState> dataState = DALResolver.Instance.Resolve<IDALJTableDataState>().Select(dwdm);
            // Zero records gives null and exactly one is returned; two or more are logged and
            // thrown as duplicate state data.
            if (dataState.Count == 0)
            {
                return null;
            }
            if (dataState.Count == 1)
            {
                return dataState[0];
            }
            else
            {
                Exception ex = new Exception("状态数据出现重复数据");
                log.Error("基表填写", ex);
                throw ex;
            }
        }

        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            DataSet ds = DALResolver.Instance.Resolve<IDALJTable>().Select(dataTableNames, dwdm);
            // Names the returned tables by position: for names A and B, Tables[0] becomes A and
            // Tables[1] becomes B. The DAL must therefore return at least one table per name, in
            // that order, or the indexer throws.
            for (int i = 0; i < dataTableNames.Length; i++)
            {
                ds.Tables[i].TableName = dataTableNames[i];
            }
            return ds;
        }

        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            // Line breaks are stripped before saving, so a value like a\r\nb is stored as ab; null
            // or empty values are left alone.
            if (!string.IsNullOrEmpty(DataState.ZXXCFExtend))
            {
                DataState.ZXXCFExtend = DataState.ZXXCFExtend.Replace("\n", "").Replace("\r", "");
            }


            bool saved = false;
            IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJtable = DALResolver.Instance.Resolve<IDALJTable>();

            // Collects the results of the upsert and the insert. The Delete result is not
            // included, so only those two decide the commit.
            List<bool> rets = new List<bool>();
            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // The transaction and connection are disposed when the using blocks end, after the
                // commit or rollback.
                using (var trans = conn.BeginTransaction())
                {
                    rets.Add(dalJTableDataState.AddOrUpdate(trans, DataState));
                    // The unit's existing rows in the named tables are deleted before the dataset
                    // is added, so a save replaces those rows rather than appending to them.
                    dalJtable.Delete(trans, dataTableNames, DataState.DWDM);
                    rets.Add(dalJtable.Add(trans, dataset));

                    // Commits only if no collected result is false. Any false rolls back the
                    // upsert, delete and insert together, and the method returns false.
                    if (!rets.Exists(itor => { return !itor; }))
                    {
                        trans.Commit();
                        saved = true;
                    }
                    else
                    {
                        trans.Rollback();
                        log.Error("基表填写保存数据出现错误");
                    }
                }
            }


            return saved;
        }

        public string GJCFDQMC(string dqdm)
        {
            ModelRegionInfo regionInfo = DALResolver.Instance.Resolve<IDALRegion>().Select(dqdm, false, "regioninfo", "");
            // An unknown code yields an empty string instead of null; GJCFLSGX below does the
            // same.
            if (regionInfo != null)
            {
                return regionInfo.DQMC;
            }
            else
            {
                return string.Empty;
            }
        }

        public string GJCFLSGX(short lsgxdm)
        {
            ModelLsgxdmInfo lsgx = DALResolver.Instance.Resolve<IDALLsgxdm>().Select(lsgxdm);
            if (lsgx != null)
            {
                return lsgx.LSGXMC;
            }
            else
            {
                return string.Empty;
            }
        }

        public bool DeleteValidtip(string dwdm)
        {
            // Passes a null transaction to the private overload.
            return DeleteValidtip(null, dwdm);
        }

        private bool DeleteValidtip(System.Data.Common.DbTransaction trans, string dwdm)
        {
            return DALResolver.Instance.Resolve<IDALValidTip>().Delete(trans, dwdm, "");
        }
        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            bool deleted = false;
            IDALJTable dalJtable = DALResolver.Instance.Resolve<IDALJTable>();

            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                using (var trans = conn.BeginTransaction())
                {
                    // Any exception in the delete rolls back, is logged and results in false
                    // rather than propagating.
                    try
                    {
                        dalJtable.Delete(trans, dataTableNames, dwdm);
                        
                        trans.Commit();
                        deleted = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写删除指定表数据出现错误", ex);
                    }
                }
            }


            return deleted;
        }
        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            bool deleted = false;
            IDALJTableDataState dalJTableDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJtable = DALResolver.Instance.Resolve<IDALJTable>();
            IDALValidTip dalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();

            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                using (var trans = conn.BeginTransaction())
                {
                    // Deletes the data state, the table rows and the validation tips in that
                    // order, inside one transaction. An exception in any step rolls back the
                    // earlier ones, is logged and makes the method return false.
                    try
                    {
                        dalJTableDataState.Delete(trans,dwdm, ""); 
                        dalJtable.Delete(trans, dataTableNames, dwdm);
                        dalValidTip.Delete(trans,dwdm, "");
                        trans.Commit();
                        deleted = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写删除数据状态，校验信息，已填写的基表数据出现错误", ex);
                    }
                }
            }


            return deleted;
        }
    }
}
