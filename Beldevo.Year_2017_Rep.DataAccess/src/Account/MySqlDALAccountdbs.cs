/*
 * Reads and writes the MySQL accountinfodbs table in the account database named by
 * SqlHelper.DBAccountName, whose rows carry AccountID, Year, DBName and Selected. Every statement
 * runs through SqlHelper.DataBaseHelper. The selects turn each reader row into a
 * ModelAccountInfodbs, or into a plain year or name, and each reader is disposed by its using
 * block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxvoLia.Model.Account;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace Beldevo.Year_2017_Rep.DataAccess.Account
{
    public class MySqlDALAccountdbs : IAccountdbsDAL
    {
        /// <summary>
        /// 根据AccountID从数据库txkjaccount,accountinfodbs表中查询所有信息
        /// </summary>
        /// <param name="AccountID"></param>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfodbs> Select(int AccountID)
        {
            ObservableCollection<ModelAccountInfodbs> col = new ObservableCollection<ModelAccountInfodbs>();
            // AccountID is an int formatted into the text, so only numbers reach the filter; no
            // matching rows gives an empty collection, not null.
            string commandText = string.Format("select * from " + SqlHelper.DBAccountName + ".accountinfodbs where AccountID={0}", AccountID);

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (reader.Read())
                {
                    col.Add(new ModelAccountInfodbs(reader));
                }
            }

            return col;
        }

        public bool InsertOrUpdate(ModelAccountInfodbs item)
        {
            // When the row's key already exists, ON DUPLICATE KEY UPDATE overwrites its DBName and
            // Selected instead of failing; DBName travels as a parameter, with a null DBName sent
            // as the empty string.
            string sql = string.Format("INSERT INTO  `" + SqlHelper.DBAccountName + "`.`accountinfodbs`  (`AccountID`,   `Year`, `DBName`,  `Selected`) VALUES ({0}, {1}, @DBName,{2})  ON DUPLICATE KEY UPDATE  `DBName`=@DBName, `Selected`={2}",
                 item.AccountID, item.Year, item.Selected);
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DBName", item.DBName ?? string.Empty) };
            // True when the server reports at least one affected row.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
        }

        public ObservableCollection<ModelAccountInfodbs> Select(int year, int? type)
        {
            ObservableCollection<ModelAccountInfodbs> col = new ObservableCollection<ModelAccountInfodbs>();
            // The JOIN keeps only rows whose account set is also in accountinfo; a null type keeps
            // every set of that year, while for example year 2016 and type 1 add " and type=1".
            string commandText = string.Format("SELECT i.* FROM {0}.accountinfodbs i JOIN {0}.accountinfo a ON i.AccountID=a.AccountID WHERE i.Year={1}", SqlHelper.DBAccountName, year);
            if (type != null)
                commandText += string.Format(" and type={0}", type);
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (reader.Read())
                {
                    col.Add(new ModelAccountInfodbs(reader));
                }
            }
            return col;
        }

        public IList<int> SelectYears()
        {
            List<int> col = new List<int>();
            // DISTINCT returns each year once; with no ORDER BY the years come in whatever order
            // the server returns them.
            string commandText = string.Format("SELECT DISTINCT Year from {0}.`accountinfodbs`", SqlHelper.DBAccountName);
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (reader.Read())
                {
                    col.Add(reader.GetInt32(0));
                }
            }
            return col;
        }

        public List<string> SelectAllAccountDBName()
        {
            List<string> col = new List<string>();
            // Every row's DBName is returned, so a name stored for several years or sets appears
            // once for each row.
            string commandText = string.Format("select DBName from {0}.accountinfodbs ", SqlHelper.DBAccountName);
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText))
            {
                while (reader.Read())
                {
                    col.Add(reader.GetString(0));
                }
            }
            return col;
        }
    }
}
