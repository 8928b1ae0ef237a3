/*
 * Implements IAccountDAL against SQL Server with the same flow as the MySQL class, qualifying
 * tables as database.dbo.table. Insert derives the next AccountID from MAX(accountid) and the ids
 * embedded in database names, then writes it explicitly with IDENTITY_INSERT switched on. Deleting
 * an account may first move ConnectionManager to master. It then drops each per-year database
 * outside the transaction while the row deletes run inside it. QueryVersion adds to each account
 * row a version read from the account's year database. Text values spliced into SQL go through
 * Escape; the others are bound as SqlParameter values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using IxvoLia.Model.Account;
using System.Collections.ObjectModel;
using IxvoLia.Unity;
using System.Data.SqlClient;

namespace IxvoLia.DataAccess.Account
{
    /// <summary>
    /// 往帐套表插入数据
    /// </summary>
    public class SqlServerDALAccount : IAccountDAL
    {

        /// <summary>
        /// Logger used only by DeleteAccountAndDBSAndDataset, to record a failed deletion.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SqlServerDALAccount));

        /// <summary>
        /// Doubles single quotes only, so a'b becomes a''b inside a T-SQL literal; backslashes
        /// carry no escape meaning there. A null value yields null, which string.Format renders as
        /// empty, giving ''.
        /// </summary>
        private static string Escape(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the AccountID it computed and wrote: one past the larger of MAX(accountid) and
        /// any id embedded in an existing database name.
        /// </summary>
        public int Insert(ModelAccountInfo accountInfo)
        {
            string sql = string.Format("select MAX(accountid) from {0}.dbo.accountinfo", SqlHelper.DBAccountName);
            int max_AccountID = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            // Reads database names from the server catalog, filtered by a LIKE prefix; column 0
            // holds the name.
            sql = "SELECT name FROM Master..SysDatabases where name like  'jyjf2_%' ";
            DataTable dt_databases = SqlHelper.DataBaseHelper.GetDataTable(sql);
            max_AccountID++;
            if (dt_databases != null)
            {
                foreach (DataRow dbr in dt_databases.Rows)
                {
                    // A name qualifies only if it has more than three '_'-separated parts, and the
                    // second part is taken as the id. Example: MAX is 12, so the id starts at 13.
                    // A name a_15_b_c raises it to 16, while a_3_b_c leaves it at 13. A
                    // non-numeric part parses as 0.
                    var dbName = dbr[0].ToString().Split('_');
                    if (dbName.Length > 3)
                    {
                        int accountid = 0;
                        int.TryParse(dbName[1], out accountid);
                        if (accountid >= max_AccountID)
                        {
                            max_AccountID = accountid + 1;
                        }
                    }
                }
            }
            // SQL Server accepts an explicit value for an identity column only while
            // IDENTITY_INSERT is ON for that table, and the batch switches it OFF again
            // afterwards. Here {8} is the account database and {9} is the chosen id.
            sql = string.Format("set identity_insert {8}.dbo.accountinfo ON ; INSERT INTO {8}.dbo.accountinfo (  Name,  Password,  Type,  DQDM,  DQMC,  DWDM,  DWMC,  UpdateTime ,AccountID) VALUES ( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', {9}); set identity_insert {8}.dbo.accountinfo OFF",
                Escape(accountInfo.Name), Escape(accountInfo.Password), accountInfo.Type, Escape(accountInfo.DQDM), Escape(accountInfo.DQMC), Escape(accountInfo.DWDM), Escape(accountInfo.DWMC),
                accountInfo.UpdateTime.ToFormat(), SqlHelper.DBAccountName, max_AccountID);

            // The batch returns no result set. The value from ExecuteScalar is ignored, and the
            // computed id is returned instead.
            SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            return max_AccountID;
        }

        public int Count(string AccountName)
        {
            // Counts rows whose Name equals the escaped name, across all years.
            string sql = string.Format("select count(*) from {0}.dbo.accountinfo where Name='{1}'", SqlHelper.DBAccountName, Escape(AccountName));
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }


        public int Count(string accountName, int year)
        {
            // Limits the count to accounts that have an accountinfodbs row for the year, compared
            // as a quoted literal.
            string sql = string.Format(@"SELECT COUNT(*) FROM {0}.dbo.accountinfo WHERE Name='{1}' AND
                                         AccountID IN(SELECT AccountID FROM {0}.dbo.accountinfodbs WHERE Year='{2}')",
                  SqlHelper.DBAccountName, Escape(accountName), year);
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// Removes the account's year databases, then its accountinfodbs rows, then its accountinfo
        /// row. When AccountID equals nowAccountID, ConnectionManager is switched to master before
        /// any command runs, because SQL Server refuses to drop a database a session is still
        /// using. Returns true only after Commit; any exception is logged, the transaction is
        /// rolled back and false is returned.
        /// </summary>
        public bool DeleteAccountAndDBSAndDataset(int AccountID, int nowAccountID)
        {
            bool flag = false;
            //SQLServer方法
            string strSelectDBNames = string.Format("SELECT DBName FROM {0}.dbo.accountinfodbs WHERE AccountID={1}", SqlHelper.DBAccountName, AccountID);

            // The names are read first because the batch later deletes the accountinfodbs rows
            // that list them.
            DataTable tableDBNames = SqlHelper.DataBaseHelper.GetDataTable(strSelectDBNames);
            List<string> commandList = new List<string>();
            for (int i = 0; i < tableDBNames.Rows.Count; i++)
            {
                // The check runs once per listed database, so the switch repeats; an account with
                // no databases never switches.
                if (AccountID == nowAccountID)
                {
                    ConnectionManager.Instance.ChangeDataBase("master");
                }
                // SINGLE_USER with ROLLBACK IMMEDIATE disconnects other sessions so the drop can
                // proceed. The DB_ID check skips names whose database no longer exists.
                commandList.Add(string.Format("IF DB_ID('{0}') IS NOT NULL BEGIN ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE; DROP DATABASE {0} END", tableDBNames.Achieve<string>(i, "DBName")));
            }

            commandList.Add(string.Format("delete from {0}.dbo.accountinfodbs where AccountID={1}", SqlHelper.DBAccountName, AccountID));
            commandList.Add(string.Format("delete from {0}.dbo.accountinfo where AccountID={1}", SqlHelper.DBAccountName, AccountID));

            // The pooled connection is opened only if it came back closed, and it is released when
            // the using block ends.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (var transaction = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var cmd in commandList)
                        {
                            // SQL Server runs ALTER/DROP DATABASE only outside a user transaction, so
                            // only the row deletes run in it; a dropped database is not rolled back.
                            if (cmd.StartsWith("delete"))
                                SqlHelper.DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, cmd);
                            else
                                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, cmd);
                        }
                        // Commit covers only the two row deletes. Reaching it means every command,
                        // drops included, finished without an exception.
                        transaction.Commit();
                        flag = true;

                    }
                    catch (Exception ex)
                    {
                        log.Error("删除帐套及数据库数据库关联表出现错误", ex);
                        transaction.Rollback();
                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// 查询帐套
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> Select()
        {
            ObservableCollection<ModelAccountInfo> col = new ObservableCollection<ModelAccountInfo>();
            // Reads all accounts without a filter; an empty table yields an empty collection.
            string commandText = string.Format("select * from {0}.dbo.accountinfo", SqlHelper.DBAccountName);

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(commandText))
            {
                while (reader.Read())
                {
                    col.Add(new ModelAccountInfo(reader));
                }
            }

            return col;
        }
        /// <summary>
        /// 查询版本
        /// </summary>
        /// <param name="currentYear"></param>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear)
        {
            ObservableCollection<ModelAccountInfo> col = new ObservableCollection<ModelAccountInfo>();
            // Accounts with no accountinfodbs row (Year is null) are kept alongside those with a
            // row for currentYear; accounts whose rows are all for other years drop out. A null
            // currentYear is bound as an empty string.
            string strVersionTemp = string.Format("select a.* ,adbs.DBName,adbs.Year from {0}.dbo.accountinfo a left join {0}.dbo.accountinfodbs adbs ON adbs.AccountID=a.AccountID where adbs.Year=@Year or adbs.Year is null",
                SqlHelper.DBAccountName);
            DbParameter[] yearParameters = new DbParameter[] { new SqlParameter("@Year", currentYear ?? string.Empty) };


            DataTable dtVersionTemp = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strVersionTemp, yearParameters);
            string mycolumn = string.Empty;
            string strVersion = string.Empty;
            // Null is returned only when the query yields no table.
            if (dtVersionTemp != null)
            {
                DataTable dtTemp = new DataTable();
                dtTemp = dtVersionTemp.Clone();
                // dtTemp refers to the fetched table itself, so the Version column is added there
                // and filled by row index i.
                dtTemp = dtVersionTemp;
                dtTemp.Columns.Add("Version", typeof(string));
                for (int i = 0; i < dtVersionTemp.Rows.Count; i++)
                {
                    mycolumn = dtVersionTemp.Rows[i]["DBName"].ToString();
                    // Rows without a year database have an empty DBName and keep a null Version.
                    if (mycolumn != null && mycolumn != "")
                    {
                        // Type 1 reads from the year database's dbo.regioninfo by DQDM, and type 0
                        // reads from dbo.schoolinfo by XXDM. Both are matched to the account's
                        // DWDM, and the first returned Ver is used.
                        if (dtVersionTemp.Rows[i]["type"].ToString() == "1")
                        {
                            strVersion = "select Ver from " + mycolumn + ".dbo.regioninfo where DQDM=@DWDM";
                        }
                        else if (dtVersionTemp.Rows[i]["type"].ToString() == "0")
                        {
                            strVersion = "select Ver from " + mycolumn + ".dbo.schoolinfo where XXDM=@DWDM";
                        }
                        if (strVersion != null && strVersion != "")
                        {
                            DbParameter[] dwdmParameters = new DbParameter[] { new SqlParameter("@DWDM", dtVersionTemp.Rows[i]["DWDM"].ToString()) };
                            DataTable dtTempVer = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strVersion, dwdmParameters);
                            if (dtTempVer != null && dtTempVer.Rows.Count != 0)
                            {
                                dtTemp.Rows[i]["Version"] = dtTempVer.Rows[0]["Ver"].ToString();

                            }
                        }
                    }


                }
                for (int j = 0; j < dtTemp.Rows.Count; j++)
                {

                    var row = dtTemp.Rows[j];

                    col.Add(new ModelAccountInfo(row));
                }

                return col;
            }
            return null;
        }

        /// <summary>
        /// 更改账套名称账套id
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateZTName(string newName, int id)
        {
            // The name is bound as a parameter, with null sent as empty. Returns false when no row
            // has that AccountID.
            string sql = string.Format("update {0}.dbo.accountinfo set Name=@Name where AccountID={1}", SqlHelper.DBAccountName, id);
            DbParameter[] parameters = new DbParameter[] { new SqlParameter("@Name", newName ?? string.Empty) };
            if (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据Accunt更改Pasword
        /// </summary>
        /// <param name="newPassword"></param>
        /// <param name="id"></param>
        public bool UpdateZTPassword(string newPassword, int id)
        {
            // Same pattern as UpdateZTName, applied to the Password column.
            string sql = string.Format("update {0}.dbo.accountinfo set Password=@Password where AccountID={1}", SqlHelper.DBAccountName, id);
            DbParameter[] parameters = new DbParameter[] { new SqlParameter("@Password", newPassword ?? string.Empty) };
            if (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0)
            {
                return true;
            }
            return false;
        }

        public ObservableCollection<ModelAccountInfo> Select(int year)
        {
            ObservableCollection<ModelAccountInfo> col = new ObservableCollection<ModelAccountInfo>();
            // The \n sequences are plain line breaks inside the SQL. The join and filter match
            // QueryVersion, but the year is written into the query and no Version column is
            // produced.
            string commandText = string.Format("SELECT a.* FROM {0}.[dbo].[accountinfo] a LEFT OUTER JOIN {0}.[dbo].[accountinfodbs] dbs\non a.AccountID = dbs.AccountID\nWHERE dbs.[Year]={1} or dbs.[Year] is NULL", SqlHelper.DBAccountName, year.ToString());

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(commandText))
            {
                while (reader.Read())
                {
                    col.Add(new ModelAccountInfo(reader));
                }
            }

            return col;
        }

        /// <summary>
        /// 查询历史年份帐套
        /// </summary>
        /// <returns></returns>
        public DataTable SelectLastYearAccounts()
        {
            // Uses a fixed database name instead of SqlHelper.DBAccountName. Returns the raw table
            // for accounts that have any accountinfodbs year below 2016, each account once because
            // IN filters rather than joins.
            string cmdText = @"SELECT  AccountID, Name, DQDM FROM jyjf2account.dbo.accountinfo WHERE AccountID IN 
                            (SELECT AccountID FROM jyjf2account.dbo.accountinfodbs WHERE Year<2016)";

            return SqlHelper.DataBaseHelper.GetDataTable(cmdText);
        }

        public string GetDWDM(string dbName)
        {
            // The subquery may return at most one row; a DBName shared by two rows makes SQL
            // Server raise an error. No match yields an empty string.
            string cmdText = @"SELECT DWDM FROM jyjf2account.dbo.accountinfo WHERE accountid = (SELECT accountid FROM jyjf2account.dbo.accountinfodbs WHERE dbname = @DBName)";
            DbParameter[] parameters = new DbParameter[] { new SqlParameter("@DBName", dbName ?? string.Empty) };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdText, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                return string.Empty;
            }

            return dt.Rows[0]["DWDM"].ToString();
        }
    }
}
