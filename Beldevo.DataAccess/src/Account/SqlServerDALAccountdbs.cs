/*
 * Reads and writes the accountinfodbs rows in the account database named by
 * SqlHelper.DBAccountName, each row linking one account set and one year to a database name and a
 * Selected flag. Each method builds one SQL statement and runs it through
 * SqlHelper.DataBaseHelper, and each write reports success as more than zero affected rows. The
 * methods share no state, so they can be called in any order.
 */
using System.Linq;
using IxvoLia.Model.Account;
using System.Data.Common;
using System.Data;

namespace Beldevo.DataAccess.Account
{
    /// <summary>
    /// 帐户数据表访问(SqlServer)
    /// </summary>
    public class SqlServerDALAccountdbs : IAccountdbsDAL
    {
        #region IAccountdbsDAL 成员
        /// <summary>
        /// 数据库与帐套单位的关系
        /// </summary>
        /// <param name="AccountID">帐套ID</param>
        /// <returns>数据库与帐套单位的关系的集合</returns>
        public System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.Account.ModelAccountInfodbs> Select(int AccountID)
        {
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.Account.ModelAccountInfodbs> modelList = new System.Collections.ObjectModel.ObservableCollection<ModelAccountInfodbs>();
            // AccountID is an int formatted straight into the text. An unknown id gives an empty
            // collection, not null.
            string sqlSelect = string.Format("select * from "+SqlHelper.DBAccountName+".dbo.accountinfodbs where AccountID={0}", AccountID);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlSelect))
            {
                while (dr.Read())
                {
                    modelList.Add(new IxvoLia.Model.Account.ModelAccountInfodbs(dr));
                }
            }

            return modelList;
        }
        /// <summary>
        /// 数据库与帐套单位的关系插入或更新一条记录
        /// </summary>
        /// <param name="item">数据库与帐套单位的关系</param>
        /// <returns>成功与否</returns>
        public bool InsertOrUpdate(ModelAccountInfodbs item)
        {
            // Slot {2} receives the literal text "@DBName", so only the database name travels as a
            // parameter while the other values are formatted in. IF EXISTS on (AccountID, Year)
            // makes a second call for the same pair update DBName and Selected instead of
            // inserting a duplicate.
            string sqlInsertOrUpdate = string.Format("IF EXISTS(SELECT * FROM {4}.dbo.accountinfodbs where AccountID={0} and Year={1}) update {4}.dbo.accountinfodbs set [DBName]={2}, [Selected]={3} where AccountID={0} and Year={1} else  INSERT INTO  {4}.dbo.accountinfodbs  (AccountID, Year, DBName,  Selected) VALUES ({0}, {1}, {2},{3}) ", 
                item.AccountID, item.Year, "@DBName", item.Selected,SqlHelper.DBAccountName);
            // A null DBName is sent as an empty string.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlInsertOrUpdate,
                new System.Data.SqlClient.SqlParameter("@DBName", (object)item.DBName ?? string.Empty)) > 0;
        }

        /// <summary>
        /// 取消帐套下数据库的选中状态
        /// </summary>
        /// <param name="accountID">帐套ID</param>
        /// <returns>成功与否</returns>
        public bool UpdateToUnselect(int accountID)
        {
            // Clears Selected on every year of the account set. It returns false when the set has
            // no rows.
            string sqlUpdate = string.Format("UPDATE {1}.dbo.accountinfodbs SET Selected=0 Where AccountID={0}", accountID,SqlHelper.DBAccountName);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlUpdate) > 0;
        }

        /// <summary>
        /// 删除帐套和数据库的关系
        /// </summary>
        /// <param name="item">帐套和数据库实体的关系</param>
        /// <returns>成功与否</returns>
        public bool Delete(IxvoLia.Model.Account.ModelAccountInfodbs item)
        {
            // Only the link row is removed. The yearly database itself stays.
            string sqlDelete = string.Format("delete from {2}.dbo.accountinfodbs where AccountID={0} and Year={1}", item.AccountID, item.Year,SqlHelper.DBAccountName);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlDelete) > 0;
        }
        #endregion

    }
}
