/*
 * Reads and writes one unit's fill-in data, identified by dwdm, through data-access objects
 * resolved from DALResolver on each call. The data is a single state record, a set of named tables
 * returned as a DataSet, and the validation-tip rows. Save and the two multi-table delete methods
 * each pop a connection from ConnectionManager, open it if needed and run their steps inside one
 * transaction, so either the steps commit together or the transaction rolls back and false is
 * returned. Errors are logged with log4net rather than rethrown, except for duplicate state
 * records. GJCFDQMC and GJCFLSGX are code-to-name lookups that return an empty string when nothing
 * is found.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace IxvoLia.View.jblr
{
    public class DataBaseDataAchieve : IDataAchieve
    {
        /// <summary>
        /// A single logger shared by every instance, logging under this class's type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(DataBaseDataAchieve));

        /// <summary>
        /// Returns null when dwdm has no state record and the record itself when there is exactly
        /// one. Two or more records are logged and thrown rather than silently picking one.
        /// </summary>
        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            var dalJTableDataState = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTableDataState.IDALJTableDataState>();
            var dataStateCollection = dalJTableDataState.Select(dwdm);
            if (dataStateCollection.Count == 0)
            {
                return null;
            }
            else if (dataStateCollection.Count == 1)
            {
                return dataStateCollection[0];
            }
            else
            {
                Exception exception = new Exception("状态数据出现重复数据");
                DataBaseDataAchieve.log.Error("基表填写", exception);
                throw exception;
            }
        }

        /// <summary>
        /// Renames the returned tables by position, so the DataSet must hold at least as many
        /// tables as dataTableNames, in the same order, or Tables[i] throws. For example, names
        /// {"A","B"} rename table 0 to A and table 1 to B.
        /// </summary>
        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            var dalJTable = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTable.IDALJTable>();
            var ds = dalJTable.Select(dataTableNames, dwdm);
            for (int i = 0; i < dataTableNames.Length; i++)
            {
                ds.Tables[i].TableName = dataTableNames[i];
            }

            return ds;
        }

        /// <summary>
        /// Writes the state and replaces the table rows in one transaction: the state is added or
        /// updated, existing rows for DataState.DWDM in the named tables are deleted, then the
        /// dataset rows are added. Only the AddOrUpdate and Add results are collected. If either is
        /// false the transaction rolls back and false is returned; any exception also rolls back,
        /// is logged and returns false.
        /// </summary>
        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            // Line breaks are stripped from ZXXCFExtend on the caller's own object before saving,
            // so the caller sees the changed text afterwards.
            if (!string.IsNullOrEmpty(DataState.ZXXCFExtend))
            {
                DataState.ZXXCFExtend = DataState.ZXXCFExtend.Replace("\n", "").Replace("\r", "");
            }
            var dalJTableDataState = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTableDataState.IDALJTableDataState>();
            var dalJTable = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTable.IDALJTable>();


            var results = new List<bool>();
            using (var connection = ConnectionManager.Instance.Pop())
            {
                // BeginTransaction needs an open connection, and the popped one may already be
                // open, so it is opened only when its state says otherwise.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                using (var trans = connection.BeginTransaction())
                {
                    try
                    {
                        results.Add(dalJTableDataState.AddOrUpdate(trans, DataState));
                        // The delete runs before Add so the unit's old rows are gone before the
                        // new ones are inserted within the same transaction.
                        dalJTable.Delete(trans, dataTableNames, DataState.DWDM);
                        results.Add(dalJTable.Add(trans, dataset));

                        // Exists(itor => !itor) is true when any collected result is false, so the
                        // commit happens only when both results are true.
                        if (!results.Exists(itor => !itor))
                        {
                            trans.Commit();
                            return true;
                        }
                        else
                        {
                            trans.Rollback();
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写保存数据出现错误", ex);
                        return false;
                    }
                }
            }
        }

        public string GJCFDQMC(string dqdm)
        {
            // Looks up the region for dqdm, passing false and "regioninfo" as given, and returns
            // its DQMC, or an empty string when no region matches.
            var dalRegion = DataAccess.DALResolver.Instance.Resolve<DataAccess.Region.IDALRegion>();

            ModelRegionInfo region = dalRegion.Select(dqdm, false, "regioninfo");

            if (region != null)
            {
                return region.DQMC;
            }

            return string.Empty;
        }

        /// <summary>
        /// Follows the same pattern for the lsgxdm code: it returns LSGXMC when a record is found
        /// and an empty string otherwise.
        /// </summary>
        public string GJCFLSGX(short lsgxdm)
        {
            var dalLsgx = DataAccess.DALResolver.Instance.Resolve<DataAccess.Lsgxdm.IDALLsgxdm>();
            ModelLsgxdmInfo lsgx = dalLsgx.Select(lsgxdm);
            if (lsgx != null)
            {
                return lsgx.LSGXMC;
            }
            return string.Empty;
        }

        public bool DeleteValidtip(string dwdm)
        {
            // This public entry point passes a null transaction, so the private overload's delete
            // runs without one.
            return this.DeleteValidtip(null, dwdm);
        }

        private bool DeleteValidtip(System.Data.Common.DbTransaction trans, string dwdm)
        {
            var dalValidTip = DataAccess.DALResolver.Instance.Resolve<DataAccess.ValidTip.IDALValidTip>();
            return dalValidTip.Delete(trans, dwdm);
        }

        /// <summary>
        /// Deletes the state record, the named tables' rows and the validation tips for dwdm, in
        /// that order, within one transaction. The three deletes' return values are not checked, so
        /// true only means that no exception was thrown before Commit.
        /// </summary>
        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            //删除数据状态，校验信息表时，
            //包括删除基表各表数据
            var returnValue = false;

            var dalJTableDataState = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTableDataState.IDALJTableDataState>();
            var dalJTable = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTable.IDALJTable>();
            var dalValidTip = DataAccess.DALResolver.Instance.Resolve<DataAccess.ValidTip.IDALValidTip>();


            using (var connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                using (var trans = connection.BeginTransaction())
                {
                    try
                    {
                        dalJTableDataState.Delete(trans, dwdm);

                        dalJTable.Delete(trans, dataTableNames, dwdm);

                        dalValidTip.Delete(trans, dwdm);

                        trans.Commit();

                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写删除数据状态，校验信息，已填写的基表数据出现错误", ex);
                        return false;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Uses the same transaction pattern with only the table-row delete: true after the commit,
        /// false after a logged rollback.
        /// </summary>
        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            bool returnValue = false;

            var dalJTable = DataAccess.DALResolver.Instance.Resolve<DataAccess.JTable.IDALJTable>();

            using (var connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                using (var trans = connection.BeginTransaction())
                {
                    try
                    {
                        dalJTable.Delete(trans, dataTableNames, dwdm);

                        trans.Commit();

                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        log.Error("基表填写删除指定表数据出现错误", ex);
                        return false;
                    }
                }
            }

            return returnValue;
        }
    }
}
