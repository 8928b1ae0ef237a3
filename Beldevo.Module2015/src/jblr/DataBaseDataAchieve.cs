/*
 * Implements IDataAchieve on top of the database DAL, resolving each DAL interface from
 * DALResolver on every call. It reads a unit's data state and table rows, saves them back, looks
 * up region and affiliation names, and deletes a unit's tables and validation tips. The multi-step
 * writes pop a connection from ConnectionManager, open it if needed, and run their steps inside
 * one DbTransaction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.Model._2015;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;
using Beldevo.DataAccess;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.Region;
using IxvoLia.JTableLibUnity;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess.ValidTip;
using System.Data.Common;
namespace Beldevo.Module2015.jblr
{
    public class DataBaseDataAchieve : IDataAchieve
    {
        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            //获取数据状态
            var dalJTableDataState =
                DALResolver.Instance.Resolve<IDALJTableDataState>();
            ObservableCollection<ModelJTableDataState> dataStates = dalJTableDataState.Select(dwdm);
            // Zero rows returns null and one row returns that row; more than one for the same dwdm
            // throws, so callers may assume at most one state per unit.
            if (dataStates.Count == 0)
            {
                return null;
            }
            else if (dataStates.Count == 1)
            {
                return dataStates[0];
            }
            else
            {
                throw new Exception("状态数据出现重复数据");
            }
        }

        /// <summary>
        /// Assumes the DAL returns at least one table per requested name, in the same order, and
        /// renames them by position: names ["A","B"] rename Tables[0] to "A" and Tables[1] to "B".
        /// </summary>
        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            var dalJTable =
                DALResolver.Instance.Resolve<IDALJTable>();
            var result = dalJTable.Select(dataTableNames, dwdm);
            for (int i = 0; i < dataTableNames.Length; i++)
            {
                result.Tables[i].TableName = dataTableNames[i];
            }
            return result;
        }

        public bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            //存入时将XML里回车去掉
            if (string.IsNullOrEmpty(DataState.ZXXCFExtend) == false)
            {
                DataState.ZXXCFExtend = DataState.ZXXCFExtend.Replace("\n","").Replace("\r","");
            }
            bool result = false;
            IDALJTableDataState dalDataState =
                DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJTable =
                DALResolver.Instance.Resolve<IDALJTable>();
            List<bool> dalResultList = new List<bool>();
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction trans = connection.BeginTransaction())
                {
                    // Order inside the transaction: upsert the state, delete the unit's existing
                    // rows in the named tables, then insert the dataset. Only the results of
                    // AddOrUpdate and Add are collected.
                    dalResultList.Add(dalDataState.AddOrUpdate(trans, DataState));
                    dalJTable.Delete(trans, dataTableNames, DataState.DWDM);
                    dalResultList.Add(dalJTable.Add(trans, dataset));
                    // Commits only when neither collected result is false, otherwise rolls back
                    // and returns false; an exception leaves the using blocks without a commit.
                    if (!dalResultList.Exists(itor => itor == false))
                    {
                        trans.Commit();
                        result = true;
                    }
                    else
                        trans.Rollback();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an empty string when no region row exists for the code.
        /// </summary>
        public string GJCFDQMC(string dqdm)
        {
            IDALRegion da = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo info = da.Select(dqdm, false, "regioninfo", "");
            return info != null ? info.DQMC : string.Empty;
        }
        /// <summary>
        /// Same pattern as GJCFDQMC, for an affiliation code; an unknown code yields an empty
        /// string.
        /// </summary>
        public string GJCFLSGX(short lsgxdm)
        {
            IDALLsgxdm da = DALResolver.Instance.Resolve<IDALLsgxdm>();
            ModelLsgxdmInfo info = da.Select(lsgxdm);
            return info != null ? info.LSGXMC : string.Empty;
        }


        public bool DeleteValidtip(string dwdm)
        {
            // Passes a null transaction, so this delete is not part of any transaction opened
            // here.
            return DeleteValidtip(null, dwdm);
        }

        private bool DeleteValidtip(DbTransaction trans, string dwdm)
        {
            IDALValidTip da = DALResolver.Instance.Resolve<IDALValidTip>();
            // The empty second argument is passed as-is to the DAL delete, as in the other delete
            // calls in this class.
            return da.Delete(trans, dwdm, string.Empty);
        }

        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            bool result = false;
            IDALJTableDataState dalDataState =
                DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJTable =
                DALResolver.Instance.Resolve<IDALJTable>();
            IDALValidTip dalValidtip = DALResolver.Instance.Resolve<IDALValidTip>();
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction trans = connection.BeginTransaction())
                {
                    
                    // The three deletes commit together; any exception rolls all of them back and
                    // is reported only as a false result, not rethrown.
                    try
                    {
                        dalDataState.Delete(trans, dwdm, string.Empty);
                        dalJTable.Delete(trans, dataTableNames, dwdm);
                        dalValidtip.Delete(trans, dwdm, string.Empty);
                        trans.Commit();
                        result = true;

                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Deletes only the unit's rows in the named tables, leaving its data state and validation
        /// tips; an exception rolls back and returns false.
        /// </summary>
        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            bool result = false;

            IDALJTable dalJTable =
                DALResolver.Instance.Resolve<IDALJTable>();

            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction trans = connection.BeginTransaction())
                {

                    try
                    {

                        dalJTable.Delete(trans, dataTableNames, dwdm);
                        trans.Commit();
                        result = true;

                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return result;
        }
    }
}
