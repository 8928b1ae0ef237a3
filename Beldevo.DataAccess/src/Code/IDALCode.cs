/*
 * Declares the code-database operations that DALResolver hands out as IDALCode. YearStart.HasCodes
 * resolves it and calls GetAppVar with "rootdqdm" and the edition's DBCodeName, reading a null
 * result as a code database with no codes imported yet.
 */
using Beldevo.Model;
using IxvoLia.Model.Account;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Beldevo.DataAccess.Code
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALCode
    {
        void CreateFrom(string newDatatableName, string newDatabaseName, string fromDatatableName, string fromDatabaseName);
        /// <summary>
        /// The databaseName parameter is optional; HasCodes always passes SqlHelper.DBCodeName
        /// explicitly and only tests the result against null.
        /// </summary>
        ModelAPPVar GetAppVar(string codeName, string databaseName = "");
        /// <summary>
        /// The transaction and databaseName are both optional, so a caller holding no DbTransaction
        /// can omit it.
        /// </summary>
        bool AppVarAddOrUpdate(ModelAPPVar item, DbTransaction trans = null, string databaseName = "");
        /// <summary>
        /// This name is overloaded: this form takes a unit code and one database name and returns a
        /// list, while the four-string form below returns bool, so the argument count picks which
        /// one runs.
        /// </summary>
        List<string> DeleteSchoolData_DataState_VaildTip(string dwdm,string schoolDataDatabaseName);
        List<string> UpdateSchoolData_DataState_VaildTip(string dwdm, string dqdm, short lsgxdm, short xxlbdm, short cxfldm, string schoolDataDatabaseName);
        bool DeleteSchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolOriginDatabaseName, string schoolOriginDatatableName);
        bool DeleteRegionData_DataState_VaildTip(string dqdm, string regionDataDatabaseName, string regionOriginDatabaseName, string regionOriginDatatableName);
        bool DeleteSchoolData_DataState_VaildTip_Ksxx(string dwdm, string schoolDataDatabaseName);
        bool DeleteRegionData_DataState_VaildTip_Ksxx(string dqdm, string regionDataDatabaseName);
        ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode();
        void CreateRegionOriginalNotHave(string compareRegionOriginalHave, string regionInfo, string importRegionDatatableName, string targetDatabase);
        void CreateSchoolOriginalNotHave(string compareSchoolOriginalHave, string schoolInfo, string importSchoolDatatableName, string targetDatabase);
        void CreateSchoolDifferent(string compareSchoolDifference, string schoolInfo, string importSchoolDatatableName, string targetDatabase);
        void CreateSchoolZXX(string targetDatabase,string schoolInfo,string schoolzxxTableName);
        void CreateRegionFeiTongJi(string dqdm, string targetDatabase, string regionDataFromTable);
        /// <summary>
        /// The defaults name the schoolinfo and regioninfo tables, the same table names YearStart's
        /// RegionInfo and SchoolInfo pass to their Select calls.
        /// </summary>
        void DeleteRegionHasAny(string targetDatabase, string regionDataFromTable = "schoolinfo", string regionTable = "regioninfo");
    }
}
