/*
 * Declares the report-table data access contract that SqlServerDALJTable implements: reading,
 * deleting and inserting a unit's report rows, counting and paging units, mapping-driven report
 * queries, consistency checks between a combined school's rows, DBF export queries and upkeep of
 * the state table. Delete and Add take a DbTransaction so they can join the caller's transaction;
 * no other member takes one.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model.Commen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALJTable
    {
        /// <summary>
        /// Returns one table per name in dataTableNames, renamed to that name, holding the rows of
        /// unit dwdm.
        /// </summary>
        DataSet Select(string[] dataTableNames, string dwdm);
        DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm);
        DataSet SelectJTableDataByDwdmlist(string dwdmlist);
        bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm);
        bool Add(DbTransaction trans, DataSet ds);
        int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "");
        /// <summary>
        /// The paged overload lists units of a region and unit group; the overload below fetches a
        /// single unit by its code.
        /// </summary>
        DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "");
        DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "");
        DataTable SelectTableInfo(string strSql);
        DataTable GetAutoSplitTable(string database);
        /// <summary>
        /// The overloads differ in arity: three type codes check one row against two others, four
        /// codes check one row against three.
        /// </summary>
        DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong);
        DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue);
        DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping);
        DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping);
        DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping);
        bool GetDataState(string dqdm);
        int UpdateJtableState(List<string> list);
        DataTable GetSchoolToXXDM(string xxdm);
        void InsertJSDR(List<string> tablenames, List<string> lists);
        DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms);
        DataSet GetDifferentSchool(string dwdm, string[] dataTableNames);
        DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains, ModelJTableMapping[] mappings);
        void AddCalculate1(string dwdm);
        bool SyncData();
        DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, bool wanzhongleiContains, ModelJTableMapping[] mappings);
        /// <summary>
        /// Besides the returned preview table, SqlServerDALJTable hands back an open reader over
        /// every row and the row count through the out parameters.
        /// </summary>
        DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, ModelJTableMapping mapping, out DbDataReader dr, out int count);
        int GetColumnLength(string mappingtableName, string mappingcolumnName);
    }
}
