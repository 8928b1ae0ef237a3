/*
 * Declares the account-set operations that each database engine's data class supplies. Callers get
 * an instance through DALResolver, as LastYearAccounts does when it builds the last-year choices.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Beldevo.Year_2017_Rep.DataAccess.Account
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IAccountDAL
    {
        int Insert(ModelAccountInfo accountInfo);
        int Count(string accountName, int year);
        bool DeleteAccountAndDBSAndDataset(int AccountID, int nowAccountID);
        ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear);
        bool UpdateZTName(string newName, int id);
        bool UpdateZTPassword(SecureString newPassword, int id);
        int UpdateZT(ModelAccountInfo accountInfo);
        ObservableCollection<ModelAccountInfo> Select(int year);
        /// <summary>
        /// LastYearAccounts reads AccountID, Name and DQDM from each row of this table and treats
        /// null as no rows. It builds a choice's database as jyjf2_{AccountID}_{DQDM}_2016.
        /// </summary>
        DataTable SelectLastYearAccounts();
        string GetDWDM(string dbName);
        bool AddTimeStamp();
        void ChangeToSpecificDataBase(DbTransaction trans, string dbName);
    }
}
