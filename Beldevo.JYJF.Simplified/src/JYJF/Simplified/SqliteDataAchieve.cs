/*
 * Implements IDataAchieve on SQLite through DAL objects from DALResolver: it reads and saves a
 * unit's report tables and its data-state row, deletes them, and looks up region and affiliation
 * names. Every call uses the connection ConnectionManager currently holds, which
 * PackageHelper.CheckFileName points at the unit database. Writes that change several tables open
 * one connection and one transaction so that they apply together or not at all.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Cxfldm;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.ValidTip;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity;
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace Beldevo.JYJF.Simplified
{
    public class SqliteDataAchieve : IDataAchieve
    {
        #region IDataAchieve 成员

        /// <summary>
        /// 获取数据库中已保存的数据状态
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public ModelJTableDataState AchieveDataState(string dwdm)
        {
            var DataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            var states = DataStateDAL.Select(dwdm);
            // At most one state row per unit is expected: none gives null, one is returned, and
            // more than one throws.
            if (states.Count == 0)
            {
                return null;
            }
            if (states.Count == 1)
            {
                return states[0];
            }
            throw new Exception("状态数据出现重复数据");
        }

        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            IDALJTable DALJTable = DALResolver.Instance.Resolve<IDALJTable>();
            // The DataSet is expected to hold one table per requested name, in the same order; the
            // tables are renamed so callers can reach them by name.
            var dataset = DALJTable.Select(dataTableNames, dwdm);
            for (int i = 0; i < dataTableNames.Length; i++)
            {
                dataset.Tables[i].TableName = dataTableNames[i];
            }
            return dataset;
        }

        public bool Save(IxvoLia.Model.ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            // Line breaks are removed before saving; a null or empty value is left as it is.
            if (!string.IsNullOrEmpty(DataState.ZXXCFExtend))
            {
                DataState.ZXXCFExtend = DataState.ZXXCFExtend.Replace("\n", "").Replace("\r", "");
            }

            bool result = false;

            IDALJTableDataState DataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable DALJTable = DALResolver.Instance.Resolve<IDALJTable>();

            var resultList = new List<bool>();
            // The connection is taken from ConnectionManager and disposed at the end of the using
            // block; it is opened here only if it is not open yet.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // The state write, the delete of the unit's old rows and the insert all share this
                // one transaction.
                using (var trans = conn.BeginTransaction())
                {
                    //保存数据状态
                    resultList.Add(DataStateDAL.AddOrUpdate(trans, DataState));

                    //保存数据
                    //保存前先删除数据
                    DALJTable.Delete(trans, dataTableNames, DataState.DWDM);


                    resultList.Add(DALJTable.Add(trans, dataset));

                    // Commits only when neither AddOrUpdate nor Add returned false; an exception
                    // from any step leaves the method without a commit.
                    if (!resultList.Exists(itor => !itor))
                    {
                        trans.Commit();
                        result = true;
                    }
                    else
                    {
                        trans.Rollback();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the region's name for the code from regioninfo, or an empty string when no
        /// region has that code.
        /// </summary>
        public string GJCFDQMC(string dqdm)
        {
            var abc = DALResolver.Instance.Resolve<IDALRegion>();

            var region = abc.Select(dqdm, false, "regioninfo", "");
            if (region != null)
            {
                return region.DQMC;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup for an affiliation code, returning an empty string when no row matches.
        /// </summary>
        public string GJCFLSGX(short lsgxdm)
        {
            var abc = DALResolver.Instance.Resolve<IDALLsgxdm>();

            var state = abc.Select(lsgxdm);
            if (state != null)
            {
                return state.LSGXMC;
            }
            return string.Empty;
        }


        public bool DeleteValidtip(string dwdm)
        {
            // Calls the private overload with a null transaction; the combined method below runs
            // the same delete inside its transaction.
            return DeleteValidtip(null, dwdm);
        }

        private bool DeleteValidtip(DbTransaction trans, string dwdm)
        {
            IDALValidTip DALState = DALResolver.Instance.Resolve<IDALValidTip>();
            return DALState.Delete(trans, dwdm, "");
        }

        /// <summary>
        /// Returns false when the delete throws; the transaction is rolled back and the exception
        /// is not passed on.
        /// </summary>
        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            bool result = false;

            IDALJTable DALJTable = DALResolver.Instance.Resolve<IDALJTable>();


            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        //删除数据
                        DALJTable.Delete(trans, dataTableNames, dwdm);

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception e)
                    {
                        trans.Rollback();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the unit's data-state row, report-table rows and validation tips in one
        /// transaction, so all three go or none do, with false returned instead of an exception.
        /// </summary>
        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            bool result = false;

            IDALJTableDataState DataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable DALJTable = DALResolver.Instance.Resolve<IDALJTable>();
            IDALValidTip DALState = DALResolver.Instance.Resolve<IDALValidTip>();

            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (var trans = conn.BeginTransaction())
                {
                    try
                    {
                        //删除数据状态
                        DataStateDAL.Delete(trans, dwdm, "");

                        //删除数据
                        DALJTable.Delete(trans, dataTableNames, dwdm);

                        DALState.Delete(trans, dwdm, "");

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception e)
                    {
                        trans.Rollback();
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
