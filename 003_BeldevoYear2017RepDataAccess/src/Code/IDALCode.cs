using System.Data;
using System.Data.Common;
using System.Text;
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
    }
}
