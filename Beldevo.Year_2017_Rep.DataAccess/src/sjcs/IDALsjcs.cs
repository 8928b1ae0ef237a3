/*
 * Declares the data-migration contract. The properties TablesFxbLastyear, DBDataName and
 * DBDataYear hold state that persists across calls. The methods clear tables, run a SQL file, read
 * school or region data as lists of DataTable, fill the database from a temporary database, and
 * check whether data is complete.
 */
using System.Collections.Generic; 
using System.Data;
using IxvoLia.Model.Enums;

namespace Beldevo.Year_2017_Rep.DataAccess.sjcs
{
    public interface IDALsjcs
    {
        List<string> TablesFxbLastyear { get; set; }

        string DBDataName { get; set; }
        int DBDataYear { get; set; }
        /// <summary>
        /// 数据迁移：删除所有表里的数据
        /// </summary>
        void DeletAllTableData();

        void RunSqlFile(string filePath);

        /// <summary>
        /// 数据迁移，得到要传输的学校数据
        /// </summary>
        /// <param name="xxtype"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm);

        List<DataTable> GetDataByDQDM(string filter, bool OnlyJ3J4J5);

        void CreateTempDatabaseOrClearData(int userType);
        void Insertj3j4j5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM);
        void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM);
        bool SchoolHasAllData(string XXDM);
        bool RegionHasAllData(string DQDM);
        bool J3j4j5HasAllData(string DQDM);
        bool FxbLastyearHasData();

        void UpdateFxbValidTip();

        bool CheckDQDM(string dqdm);
    }
}
