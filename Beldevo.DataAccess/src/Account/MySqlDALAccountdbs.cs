using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Model.Account;
using MySql.Data.MySqlClient;

namespace Beldevo.DataAccess.Account
{
    /// <summary>
    /// 帐户数据表访问(MySql): each row of accountinfodbs links one account set and one year to one
    /// database name, and (AccountID, Year) is its key. Written from the IxvoLia edition's class.
    /// </summary>
    public class MySqlDALAccountdbs : IAccountdbsDAL
    {
        /// <summary>
        /// 数据库与帐套单位的关系; an unknown id gives an empty collection.
        /// </summary>
        public ObservableCollection<ModelAccountInfodbs> Select(int AccountID)
        {
            ObservableCollection<ModelAccountInfodbs> col = new ObservableCollection<ModelAccountInfodbs>();
            string commandText = "select * from " + SqlHelper.DBAccountName + ".accountinfodbs where AccountID=@AccountID";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText, new MySqlParameter("@AccountID", AccountID)))
            {
                while (reader.Read())
                {
                    col.Add(new ModelAccountInfodbs(reader));
                }
            }
            return col;
        }

        /// <summary>
        /// A second call for the same (AccountID, Year) overwrites DBName and Selected.
        /// </summary>
        public bool InsertOrUpdate(ModelAccountInfodbs item)
        {
            string sql = "INSERT INTO `" + SqlHelper.DBAccountName + "`.`accountinfodbs` (`AccountID`, `Year`, `DBName`, `Selected`) VALUES (@AccountID, @Year, @DBName, @Selected) ON DUPLICATE KEY UPDATE `DBName`=@DBName, `Selected`=@Selected";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql,
                new MySqlParameter("@AccountID", item.AccountID),
                new MySqlParameter("@Year", item.Year),
                new MySqlParameter("@DBName", item.DBName ?? string.Empty),
                new MySqlParameter("@Selected", item.Selected)) > 0;
        }

        /// <summary>
        /// 取消帐套下数据库的选中状态; false when the account set has no rows.
        /// </summary>
        public bool UpdateToUnselect(int accountID)
        {
            string sql = "UPDATE `" + SqlHelper.DBAccountName + "`.`accountinfodbs` SET `Selected`=0 Where `AccountID`=@AccountID";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new MySqlParameter("@AccountID", accountID)) > 0;
        }

        /// <summary>
        /// 删除帐套和数据库的关系; the yearly database itself stays.
        /// </summary>
        public bool Delete(ModelAccountInfodbs item)
        {
            string sql = "delete from `" + SqlHelper.DBAccountName + "`.`accountinfodbs` where `AccountID`=@AccountID and `Year`=@Year";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql,
                new MySqlParameter("@AccountID", item.AccountID),
                new MySqlParameter("@Year", item.Year)) > 0;
        }
    }
}
