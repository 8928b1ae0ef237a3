/*
 * Declares the account data access. It covers inserting, counting, listing and deleting accounts,
 * renaming an account or changing its password by id, and reading last year's accounts or a
 * database's DWDM.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model.Account;

namespace Beldevo.Year_2020_Rep.DataAccess.Account
{
    /// <summary>
    /// 帐套信息的数据访问，as SqlServerDALAccount implements it (its "IAccountDAL 成员" region).
    /// </summary>
    public interface IAccountDAL
    {
        int Insert(ModelAccountInfo accountInfo);
        int Count(string accountName, int year);
        bool DeleteAccountAndDBSAndDataset(int AccountID, int nowAccountID);
        ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear);
        bool UpdateZTName(string newName, int id);
        bool UpdateZTPassword(System.Security.SecureString newPassword, int id);
        int UpdateZT(ModelAccountInfo accountInfo);
        ObservableCollection<ModelAccountInfo> Select(int year);
        DataTable SelectLastYearAccounts();
        string GetDWDM(string dbName);
        bool AddTimeStamp();
        /// <summary>
        /// The caller passes in its own DbTransaction. The return type is void, so a failure can
        /// reach the caller only as an exception.
        /// </summary>
        void ChangeToSpecificDataBase(DbTransaction trans, string dbName);
    }
}
