/*
 * Reads and writes the accountinfodbs table, which pairs accounts with databases by year and
 * carries a Selected flag, in SQL Server under SqlHelper.DBAccountName and the dbo schema. Each
 * method issues one statement through SqlHelper.DataBaseHelper and maps the results to
 * ModelAccountInfodbs objects, years or names. Only DBName is passed as a parameter; ids, years,
 * flags and type are formatted into the text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxvoLia.Model.Account;
using System.Data;
using IxvoLia.DataAccess;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlClient;

namespace IxvoLia.DataAccess.Account
{
    public class SqlServerDALAccountdbs : IAccountdbsDAL
    {
        /// <summary>
        /// 根据AccountID从数据库txkjaccount,accountinfodbs表中查询所有信息
        /// </summary>
        /// <param name="AccountID"></param>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfodbs> Select(int AccountID)
        {
            ObservableCollection<ModelAccountInfodbs> col = new ObservableCollection<ModelAccountInfodbs>();
            // Returns every row for the account; an account without rows yields an empty
            // collection.
            string commandText = string.Format("select * from " + SqlHelper.DBAccountName + ".dbo.accountinfodbs where AccountID={0}", AccountID);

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
            // Upsert keyed on AccountID and Year: IF EXISTS chooses the UPDATE of DBName and
            // Selected, and otherwise the INSERT runs. {3} is the account database. Example: if
            // account 7 already has a row for the year, only DBName and Selected change. Returns
            // true if the chosen statement affected a row.
            string sql = string.Format("IF EXISTS(SELECT * FROM {3}.dbo.accountinfodbs where AccountID={0} and Year={1}) update {3}.dbo.accountinfodbs set DBName=@DBName, Selected={2} where AccountID={0} and Year={1} else  INSERT INTO  {3}.dbo.accountinfodbs  (AccountID, Year, DBName,  Selected) VALUES ({0}, {1}, @DBName,{2}) ",
                 item.AccountID, item.Year, item.Selected, SqlHelper.DBAccountName);
            DbParameter[] parameters = new DbParameter[] { new SqlParameter("@DBName", item.DBName ?? string.Empty) };
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0;
        }

        public bool UpdateToUnselect(int accountID)
        {
            // Clears Selected on all of the account's year rows, returning false when it has none.
            // The placeholders are in reversed order: {0} is the id and {1} is the database.
            string sql = string.Format("UPDATE {1}.dbo.accountinfodbs SET Selected=0 Where AccountID={0}",
                accountID, SqlHelper.DBAccountName);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }

        public bool Delete(ModelAccountInfodbs item)
        {
            // Removes one year entry; the database it points to is left in place.
            string sql = string.Format("delete from {2}.dbo.accountinfodbs where AccountID={0} and Year={1}", item.AccountID, item.Year, SqlHelper.DBAccountName);
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql) > 0;
        }

        public ObservableCollection<ModelAccountInfodbs> Select(int year, int? type)
        {
            ObservableCollection<ModelAccountInfodbs> col = new ObservableCollection<ModelAccountInfodbs>();
            // The join lets the optional type filter reach accountinfo's type column; a null type
            // keeps every account for the year.
            string commandText = string.Format("SELECT i.* FROM {0}.dbo.accountinfodbs i JOIN {0}.dbo.accountinfo a ON i.AccountID=a.AccountID WHERE i.Year={1}",SqlHelper.DBAccountName, year);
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
            // Returns distinct years in no specified order; GetInt32 requires Year to be an int
            // column.
            string commandText = string.Format("SELECT DISTINCT Year from {0}.[dbo].[accountinfodbs]", SqlHelper.DBAccountName);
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
            // Returns all DBName values, duplicates included; GetString cannot read a NULL DBName.
            string commandText = string.Format("select DBName from {0}.dbo.accountinfodbs ", SqlHelper.DBAccountName);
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
