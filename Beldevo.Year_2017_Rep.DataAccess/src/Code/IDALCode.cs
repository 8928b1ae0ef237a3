using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Beldevo.Model;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALCode
    {
        int Update_j_sl_nmltxry(DbTransaction trans = null, string databaseName = "");
        ModelAPPVar GetAppVar(string codeName, string databaseName = "");
        List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName);
        bool DeleteZXXLB2SchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolinfoDatabaseName, string schoolinfoDatatableName);
        DataTable GetCodeTable(string TableCode, string DQDM);
    }
}
