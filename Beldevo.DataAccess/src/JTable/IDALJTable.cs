using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;

namespace Beldevo.DataAccess.JTable
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALJTable
    {
        DataSet Select(string[] dataTableNames, string dwdm);
        bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm);
        bool Add(DbTransaction trans, DataSet ds);
        int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "");
        DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "");
        DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "");
        DataTable SelectTableInfo(string strSql);
    }
}
