using System.Linq;
using IxvoLia.Model.Account;
using System.Data.Common;
using System.Data;

namespace Beldevo.DataAccess.Account
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IAccountdbsDAL
    {
        System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.Account.ModelAccountInfodbs> Select(int AccountID);
        bool InsertOrUpdate(ModelAccountInfodbs item);
        bool UpdateToUnselect(int accountID);
        bool Delete(IxvoLia.Model.Account.ModelAccountInfodbs item);
    }
}
