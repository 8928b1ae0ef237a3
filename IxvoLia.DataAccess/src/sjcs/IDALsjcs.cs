/*
 * Declares a data-access contract without implementations: clearing all table data, running a SQL
 * file, reading school or region data as lists of DataTable, loading from a temporary database
 * into the main one, and reporting whether data is complete.
 */
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.DataAccess.sjcs
{
    public interface IDALsjcs
    {
        List<string> TablesFxbLastyear { get; set; }
        string DBDataName { get; set; }
        void DeletAllTableData();
        void RunSqlFile(string filePath);
        List<DataTable> GetSchoolData(Model.Enums.UserTypeDetailEnum xxtype, string dwdm);
        List<DataTable> GetDataByDQDM(string filter, bool OnlyJ3J4J5);
        void CreateTempDatabaseOrClearData(int userType);
        void Insertj3j4j5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM);
        void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM,string DQDM);

        /// <summary>
        /// These checks each return only a bool, taking a school code, a region code or no
        /// argument; what counts as having all data is decided by each implementation.
        /// </summary>
        bool SchoolHasAllData(string XXDM);
        bool RegionHasAllData(string DQDM);
        bool J3j4j5HasAllData(string DQDM);
        bool FxbLastyearHasData();
    }
}
