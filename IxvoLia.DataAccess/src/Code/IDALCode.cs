/*
 * Only signatures for the code-table work: copying a table between databases, reading and saving
 * ModelAPPVar values, clearing and building comparison tables, and reading comparison results as
 * DataTable. Most members take database and table names as strings, so one implementation can work
 * against different target databases. A few take an open DbConnection or DbTransaction from the
 * caller.
 */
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

namespace IxvoLia.DataAccess.Code
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALCode
    {
        void CreateFrom(string newDatatableName, string newDatabaseName, string fromDatatableName, string fromDatabaseName);
        ModelAPPVar GetAppVar(string codeName, string databaseName = "");
        /// <summary>
        /// trans defaults to null, so the write can run on its own or inside a transaction the
        /// caller already holds.
        /// </summary>
        bool AppVarAddOrUpdate(ModelAPPVar item, DbTransaction trans = null, string databaseName = "");
        /// <summary>
        /// The two overloads under this name differ in key and result. This one takes a unit code
        /// dwdm and one database and returns a list of strings. The next takes a region code dqdm,
        /// an origin database and an origin table, and returns only a bool.
        /// </summary>
        List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName);
        bool DeleteSchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolOriginDatabaseName, string schoolOriginDatatableName);
        bool DeleteRegionData_DataState_VaildTip(string dqdm, string regionDataDatabaseName, string regionOriginDatabaseName, string regionOriginDatatableName);
        bool DeleteSchoolData_DataState_VaildTip_Ksxx(string dwdm, string schoolDataDatabaseName);
        bool DeleteRegionData_DataState_VaildTip_Ksxx(string dqdm, string regionDataDatabaseName);
        List<string> UpdateSchoolData_DataState_VaildTip(string dwdm, string dqdm, short lsgxdm, short xxlbdm, short cxfldm, string schoolDataDatabaseName);
        ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode(string dqdm);
        /// <summary>
        /// This overload of GetDeleteAccountsFromCode adds a year to the region code.
        /// </summary>
        ObservableCollection<ModelAccountInfo> GetDeleteAccountsFromCode(string dqdm, int year);
        void CreateRegionOriginalNotHave(string compareRegionOriginalHave, string regionInfo, string importRegionDatatableName, string targetDatabase);
        void CreateSchoolOriginalNotHave(string compareSchoolOriginalHave, string schoolInfo, string importSchoolDatatableName, string targetDatabase);
        void CreateSchoolDifferent(string compareSchoolDifference, string schoolInfo, string importSchoolDatatableName, string targetDatabase);
        void CreateSchoolZXX(string targetDatabase, string schoolInfo, string schoolzxxTableName);
        void CreateRegionFeiTongJi(string dqdm, string targetDatabase, string regionDataFromTable);
        /// <summary>
        /// regionDataFromTable and regionTable default to schoolinfo and regioninfo, so the usual
        /// call names only the target database.
        /// </summary>
        void DeleteRegionHasAny(string targetDatabase, string regionDataFromTable = "schoolinfo", string regionTable = "regioninfo");
        DataTable GetCodeTable(string TableCode, string DQDM);
        bool DeleteZXXLB2SchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolinfoDatabaseName, string schoolinfoDatatableName);
        DataTable GetCodeChangedDeleted(string targetDatabase, string compareSchoolOriginalHave);
        DataTable GetCodeChangedNew(string targetDatabase, string compareSchoolOriginalHave);
        DataTable GetCodeChangedDifferent(string targetDatabase, string compareSchoolDifference);
        DataTable GetCodeUpdateCompareDifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM);
        /// <summary>
        /// This overload adds start and limit, so the comparison can be read a page at a time.
        /// CountSchooldifferent takes the same first three arguments, so a caller can size the
        /// pages.
        /// </summary>
        DataTable GetCodeUpdateCompareDifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM, int start, int limit);
        int CountSchooldifferent(string targetDatabase, string compareSchoolDifference, string targetDQDM);
        void Createschooldifferent_proc(string targetDatabase);
        DataTable GetCodeUpdateSchoolZXX(string targetDatabase, string schoolzxxTableName, string targetDQDM);
        /// <summary>
        /// Unlike most members, this one runs on a DbConnection the caller passes in and keeps
        /// open.
        /// </summary>
        void DeleteDuplicateRegionRecord(string datatableName, DbConnection conn);
    }
}
