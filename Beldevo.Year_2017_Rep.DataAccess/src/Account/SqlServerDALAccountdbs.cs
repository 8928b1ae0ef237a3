/*
 * Reads and writes rows of the accountinfodbs table. Each row ties an AccountID and a Year to a
 * DBName and a Selected value. The table sits in the database named by SqlHelper.DBAccountName.
 * Every statement is built as text with that name prefixed to the table, then run through
 * SqlHelper.DataBaseHelper. Readers fill an ObservableCollection of ModelAccountInfodbs, or a
 * plain list for single columns.
 */
#region using
using IxvoLia.Model.Account;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
#endregion


namespace Beldevo.Year_2017_Rep.DataAccess.Account
{
    public class SqlServerDALAccountdbs : IAccountdbsDAL
    {

        #region Select

        /// <summary>
        /// Returns every row with this AccountID; an account with no rows yields an empty
        /// collection, not null.
        /// </summary>
        public ObservableCollection<ModelAccountInfodbs> Select(int AccountID)
        {
            var result = new ObservableCollection<ModelAccountInfodbs>();

            string stSql = string.Format("select * from " + SqlHelper.DBAccountName + ".dbo.accountinfodbs where AccountID={0}",
                AccountID);

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, stSql))
            {
                while (reader.Read())
                {
                    // The model is built from the reader while it sits on the current row, so this
                    // must happen before the next Read call.
                    result.Add(new ModelAccountInfodbs(reader));
                }
            }

            return result;

        }

        #endregion




        #region InsertOrUpdate

        public bool InsertOrUpdate(ModelAccountInfodbs item)
        {
            // One batch decides on the server: if a row for this AccountID and Year exists, it
            // updates DBName and Selected, otherwise it inserts a row. For example, AccountID 5
            // and Year 2017 with no row yet inserts (5, 2017, DBName, Selected).
            string stSql = string.Format(
                                         "IF EXISTS(SELECT * FROM {3}.dbo.accountinfodbs where AccountID={0} and Year={1}) update {3}.dbo.accountinfodbs set DBName=@DBName, Selected={2} where AccountID={0} and Year={1} else  INSERT INTO  {3}.dbo.accountinfodbs  (AccountID, Year, DBName,  Selected) VALUES ({0}, {1}, @DBName,{2}) ",
                                         item.AccountID, item.Year, item.Selected,SqlHelper.DBAccountName);
            // DBName goes in as a parameter; a null name is stored as an empty string.
            DbParameter[] parameters = { new SqlParameter("@DBName", (object)item.DBName ?? string.Empty) };

            // True when the update or the insert touched at least one row.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, stSql, parameters) > 0;
        }

        #endregion

        #region Select

        public ObservableCollection<ModelAccountInfodbs> Select(int year, int? type)
        {
            var result = new ObservableCollection<ModelAccountInfodbs>();
            // The join to accountinfo supplies the type column used by the optional filter; only
            // accountinfodbs columns are returned.
            string stSql = string.Format("SELECT i.* FROM {0}.dbo.accountinfodbs i JOIN {0}.dbo.accountinfo a ON i.AccountID=a.AccountID WHERE i.Year={1}", SqlHelper.DBAccountName, year);
            if (type != null)
            {
                // Appended only when a type is given: Select(2017, 3) adds " and type=3", while
                // Select(2017, null) returns every 2017 row.
                stSql += string.Format(" and type={0}", type);
            }
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, stSql))
            {
                while (reader.Read())
                {
                    result.Add(new ModelAccountInfodbs(reader));
                }
            }

            return result;

        }

        #endregion

        #region SelectYears

        public IList<int> SelectYears()
        {
            var result = new List<int>();

            // Each year appears once and in ascending order, however many accounts share it.
            string stSql = string.Format("SELECT DISTINCT Year from {0}.[dbo].[accountinfodbs] ORDER BY Year", SqlHelper.DBAccountName);

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, stSql))
            {
                while (reader.Read())
                {
                    result.Add(reader.GetInt32(0));
                }
            }

            return result;

        }

        #endregion


        #region SelectAllAccountDBName

        public List<string> SelectAllAccountDBName()
        {
            var result = new List<string>();

            // There is no DISTINCT, so a name used by several rows appears once per row.
            string stSql = string.Format("select DBName from {0}.dbo.accountinfodbs ", SqlHelper.DBAccountName);

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, stSql))
            {
                while (reader.Read())
                {
                    result.Add(reader.GetString(0));
                }
            }

            return result;

        }

        #endregion

    }
}
