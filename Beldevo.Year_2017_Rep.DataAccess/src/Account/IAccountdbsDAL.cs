using IxvoLia.Model.Account;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.Account
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IAccountdbsDAL
    {
        ObservableCollection<ModelAccountInfodbs> Select(int AccountID);
        bool InsertOrUpdate(ModelAccountInfodbs item);
        ObservableCollection<ModelAccountInfodbs> Select(int year, int? type);
        IList<int> SelectYears();
        List<string> SelectAllAccountDBName();
    }
}
