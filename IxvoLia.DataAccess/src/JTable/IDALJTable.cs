using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using Beldevo.Model;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.DataAccess.JTable
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALJTable
    {
        DataSet Select(string[] dataTableNames, string dwdm);
        bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm);
        bool Add(DbTransaction trans, DataSet ds);
        int GetValidTotalCount(string dqdm, string jtableType,string codeDBName="",string dataDBName="");
        DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "");
        DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "");
        DataTable SelectTableInfo(string strSql);
        bool SyncData();
        /// <summary>
        /// A data table's rows of one unit, from the named database (the data comparison reads last year's).
        /// </summary>
        DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm);
        /// <summary>
        /// The tables of the mappings summed over the chosen regions, schools, categories and affiliations (the base-table export).
        /// </summary>
        DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, bool wanzhongleiContains, ModelJTableMapping[] mappings);
        /// <summary>
        /// One DBF table's rows under a region, with the mapping's DBF column names (the DBF export).
        /// </summary>
        DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping);
    }
}
