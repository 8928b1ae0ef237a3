/*
 * Saves and clears one unit's report rows through the Beldevo data layer, and builds the sample
 * inputs for it. Save resolves the state and table data classes and takes a connection from
 * ConnectionManager. In one transaction it writes the state row, deletes the unit's rows from the
 * named tables and adds the data set's rows. DeleteDataStateVaildTipWithJTable removes a unit's
 * state, table rows and valid tips in one transaction. State and J1_1 build a state row and a
 * one-row j1_1 data set shaped for Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Beldevo.DataAccess;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.ValidTip;
using IxvoLia.Model;

namespace AnnualReport.Tests.BeldevoBase
{
    /// <summary>
    /// How the 2015 entry views save and clear a unit's report (DataBaseDataAchieve in 023 and
    /// SqliteDataAchieve in 020 do the same, step by step), and a unit's data as the views hand it
    /// over.
    /// </summary>
    internal static class UnitData
    {
        public static bool Save(ModelJTableDataState dataState, string[] dataTableNames, DataSet dataset)
        {
            IDALJTableDataState dalDataState = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable dalJTable = DALResolver.Instance.Resolve<IDALJTable>();
            // Only the results of AddOrUpdate and Add are collected, so they alone decide between
            // commit and rollback.
            List<bool> results = new List<bool>();
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                // Pop may hand back a connection that is already open, so Open is called only when
                // it is not.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction trans = connection.BeginTransaction())
                {
                    results.Add(dalDataState.AddOrUpdate(trans, dataState));
                    // The unit's old rows are deleted before the new ones are added, so a second
                    // save replaces the unit's rows instead of adding to them.
                    dalJTable.Delete(trans, dataTableNames, dataState.DWDM);
                    results.Add(dalJTable.Add(trans, dataset));
                    // Exists(itor => !itor) finds any step that reported false: with results
                    // [true, false] the transaction is rolled back and Save returns false.
                    if (!results.Exists(itor => !itor))
                    {
                        trans.Commit();
                        return true;
                    }
                    trans.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// Clears everything saved for dwdm in one transaction and returns true once Commit is
        /// reached; the three Delete results are not looked at.
        /// </summary>
        public static bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction trans = connection.BeginTransaction())
                {
                    DALResolver.Instance.Resolve<IDALJTableDataState>().Delete(trans, dwdm, string.Empty);
                    DALResolver.Instance.Resolve<IDALJTable>().Delete(trans, dataTableNames, dwdm);
                    DALResolver.Instance.Resolve<IDALValidTip>().Delete(trans, dwdm, string.Empty);
                    trans.Commit();
                    return true;
                }
            }
        }

        /// <summary>
        /// Only DWDM and State vary; the region code, DataValid 1 and the current time are fixed
        /// for every call.
        /// </summary>
        public static ModelJTableDataState State(string dwdm, sbyte state)
        {
            return new ModelJTableDataState { DWDM = dwdm, DQDM = "320100", DWOption = 0, State = state, DataValid = 1, TBR = "张三", UpdateTime = DateTime.Now };
        }

        /// <summary>
        /// The table is named j1_1, so "j1_1" must be among Save's dataTableNames for the unit's
        /// old rows to be cleared before these are added.
        /// </summary>
        public static DataSet J1_1(string dwdm, long jgs)
        {
            var data = new DataSet();
            DataTable table = data.Tables.Add("j1_1");
            table.Columns.Add("DWDM", typeof(string));
            table.Columns.Add("DQDM", typeof(string));
            table.Columns.Add("j_sl_jgs", typeof(long));
            table.Rows.Add(dwdm, "320100", jgs);
            return data;
        }
    }
}
