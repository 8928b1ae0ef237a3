using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxvoLia.Model.Account;
using System.Data;
using System.Data.Common;
using IxvoLia.Unity;
using MySql.Data.MySqlClient;

namespace Beldevo.DataAccess.Account
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IAccountDAL
    {
        int Insert(ModelAccountInfo accountInfo);
        int Count(string AccountName);
        bool DeleteAccountAndDBSAndDataset(int AccountID);
        System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.Account.ModelAccountInfo> Select();
        ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear);
        bool UpdateZTName(string newName,int id);
    }
}
