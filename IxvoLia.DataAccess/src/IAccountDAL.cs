using IxvoLia.Model.Account;
using System.Collections.ObjectModel;
using System.Data;

namespace IxvoLia.DataAccess
{
    /// <summary>
    /// Account set access, implemented once for MySQL and once for SQL Server; callers use it
    /// without knowing which server is behind it.
    /// </summary>
    public interface IAccountDAL
    {
        #region
        /// <summary>
        /// 往帐套表插入数据,并返回插入后的accountid
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns></returns>
        int Insert(ModelAccountInfo accountInfo);

        /// <summary>
        /// 统计当前帐套中帐套名称
        /// </summary>
        /// <param name="AccountName"></param>
        /// <returns></returns>
        int Count(string AccountName);

        /// <summary>
        /// 统计今年帐套中帐套名称
        /// </summary>
        /// <param name="accountName"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        int Count(string accountName, int year);
        #endregion
        #region

        /// <summary>
        /// Drops every yearly database of the set and removes its rows; returns false when any step
        /// failed. nowAccountID is the set currently in use, which SQL Server must leave before
        /// dropping.
        /// </summary>
        bool DeleteAccountAndDBSAndDataset(int AccountID, int nowAccountID);
        #endregion
        #region
        /// <summary>
        /// 查询帐套
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelAccountInfo> Select();

        /// <summary>
        /// 查询版本
        /// </summary>
        /// <param name="currentYear"></param>
        /// <returns></returns>
        ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear);

        /// <summary>
        /// 更改账套名称
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="id"></param>
        bool UpdateZTName(string newName, int id);

        /// <summary>
        /// 根据Accunt更改Pasword
        /// </summary>
        /// <param name="newPassword"></param>
        /// <param name="id"></param>
        bool UpdateZTPassword(string newPassword, int id);

        /// <summary>
        /// 根据数据库名查DWDM
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        string GetDWDM(string dbName);


        /// <summary>
        /// Account sets with a database for the given year plus those with no yearly database at
        /// all.
        /// </summary>
        ObservableCollection<ModelAccountInfo> Select(int year);
        #endregion

        /// <summary>
        /// 查询历史年份帐套
        /// </summary>
        /// <returns></returns>
        DataTable SelectLastYearAccounts();
    }
}
