/*
 * Implements the account-table operations of IAccountDAL against MySQL. Account tables are
 * qualified with the database named by SqlHelper.DBAccountName, except in SelectLastYearAccounts
 * and GetDWDM, which use a fixed database name. Every statement goes through
 * SqlHelper.DataBaseHelper: text values are either passed through Escape and spliced into the SQL,
 * or bound as MySqlParameter values. Insert works out the new AccountID itself, from the table
 * maximum and the names of existing databases. Deletion first collects the account's per-year
 * database names from accountinfodbs, then drops those databases and removes the rows on one
 * pooled connection. QueryVersion adds to each account a version read from that account's own year
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using IxvoLia.Model.Account;
using System.Collections.ObjectModel;
using IxvoLia.Unity;
using MySql.Data.MySqlClient;

namespace IxvoLia.DataAccess.Account
{
    /// <summary>
    /// 往帐套表插入数据
    /// </summary>
    public class MySqlDALAccount : IAccountDAL
    {

        /// <summary>
        /// Logger used only by DeleteAccountAndDBSAndDataset, to record a failed deletion before it
        /// rolls back.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDALAccount));

        /// <summary>
        /// Prepares a value for splicing into a single-quoted MySQL literal by doubling backslashes
        /// and single quotes, so a'b becomes a''b and a\b becomes a\\b. A null value yields null,
        /// which string.Format renders as empty text, giving ''.
        /// </summary>
        private static string Escape(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Returns the AccountID it chose rather than one generated by the database. The id is one
        /// past the larger of MAX(accountid) and every account id found embedded in an existing
        /// database name.
        /// </summary>
        public int Insert(ModelAccountInfo accountInfo)
        {
            string sql = string.Format("select MAX(accountid) from {0}.accountinfo", SqlHelper.DBAccountName);
            int max_AccountID = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            // SHOW DATABASES lists every database on the server; only column 0, the name, is read.
            sql = "SHOW DATABASES";
            DataTable dt_databases = SqlHelper.DataBaseHelper.GetDataTable(sql);
            max_AccountID++;
            if (dt_databases != null)
            {
                // A name counts only if splitting on '_' gives more than three parts, and its
                // second part is read as an id. Example: MAX is 5, so the id starts at 6; a
                // database named a_9_b_c gives 9, which is at least 6, so the id becomes 10. A
                // non-numeric second part parses as 0.
                foreach (DataRow dbr in dt_databases.Rows)
                {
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
            // Placeholders {0} to {6} are the escaped text fields and Type, {7} is the formatted
            // UpdateTime, {8} is the account database and {9} is the chosen AccountID. Type is
            // quoted like the text values.
            sql = string.Format("INSERT INTO {8}.accountinfo ( Name,  Password,  Type,  DQDM,  DQMC,  DWDM,  DWMC,  UpdateTime ,AccountID) VALUES ( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' , {9});select @@identity",
                Escape(accountInfo.Name), Escape(accountInfo.Password), accountInfo.Type, Escape(accountInfo.DQDM), Escape(accountInfo.DQMC), Escape(accountInfo.DWDM), Escape(accountInfo.DWMC),
                accountInfo.UpdateTime.ToFormat(), SqlHelper.DBAccountName, max_AccountID);

            // The scalar from the trailing select @@identity is ignored. The method reports
            // max_AccountID, the value written into the AccountID column.
            SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            return max_AccountID;
        }

        /// <summary>
        /// Counts accountinfo rows whose Name equals the escaped name, across all years; 0 means no
        /// account uses the name.
        /// </summary>
        public int Count(string AccountName)
        {
            string sql = string.Format("select count(*) from {0}.accountinfo where Name='{1}'", SqlHelper.DBAccountName, Escape(AccountName));
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }


        /// <summary>
        /// Same count, limited to accounts that have an accountinfodbs row for the given year. The
        /// year is written as a quoted literal and compared with the Year column.
        /// </summary>
        public int Count(string accountName, int year)
        {
            string sql = string.Format(@"SELECT COUNT(*) FROM {0}.`accountinfo` WHERE NAME='{1}' AND
                                         AccountID IN(SELECT AccountID FROM {0}.`accountinfodbs` WHERE `Year`='{2}')",
                  SqlHelper.DBAccountName, Escape(accountName), year);
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// Removes an account in this order: each database listed for it in accountinfodbs is
        /// dropped, then its accountinfodbs rows are deleted, then its accountinfo row. All
        /// commands are issued inside one transaction on a pooled connection. Returns true only
        /// after Commit; any exception is logged, the transaction is rolled back and false is
        /// returned. An account with no accountinfodbs rows still has its accountinfo row deleted.
        /// </summary>
        public bool DeleteAccountAndDBSAndDataset(int AccountID, int nowAccountID)
        {
            bool flag = false;

            //mysql方法
            string strSelectDBNames = string.Format("SELECT DBName FROM {0}.accountinfodbs WHERE AccountID={1}", SqlHelper.DBAccountName, AccountID);

            // The database names are read before any command runs, because the same batch later
            // deletes the accountinfodbs rows that list them.
            DataTable tableDBNames = SqlHelper.DataBaseHelper.GetDataTable(strSelectDBNames);
            List<string> commandList = new List<string>();
            for (int i = 0; i < tableDBNames.Rows.Count; i++)
            {
                // IF EXISTS turns a name whose database is already gone into a no-op, instead of
                // an error that would abort the batch.
                commandList.Add(string.Format("DROP DATABASE IF EXISTS {0}", tableDBNames.Achieve<string>(i, "DBName")));
            }
            commandList.Add(string.Format("delete from {0}.accountinfodbs where AccountID={1}", SqlHelper.DBAccountName, AccountID));
            commandList.Add(string.Format("delete from {0}.accountinfo where AccountID={1}", SqlHelper.DBAccountName, AccountID));

            // The connection comes from ConnectionManager and is released by the using block. It
            // is opened only if it was handed out closed.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (var transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // Commands run in list order, so the drops happen before the rows that
                        // record them are removed.
                        foreach (var cmd in commandList)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, cmd);
                        }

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
            // Reads every account row without a filter; each reader row becomes a
            // ModelAccountInfo, and an empty table yields an empty collection.
            string commandText = string.Format("select * from {0}.accountinfo", SqlHelper.DBAccountName);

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
            // The left join keeps accounts with no accountinfodbs row at all (Year is NULL)
            // together with those that have a row for currentYear. An account whose rows are all
            // for other years is left out. A null currentYear is bound as an empty string.
            string strVersionTemp = string.Format("select a.* ,adbs.DBName,adbs.Year from {0}.accountinfo a left join {0}.accountinfodbs adbs ON adbs.AccountID=a.AccountID where adbs.Year=@Year or adbs.`Year` is NULL", SqlHelper.DBAccountName);
            DbParameter[] yearParameters = new DbParameter[] { new MySqlParameter("@Year", currentYear ?? string.Empty) };

            DataTable dtVersionTemp = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strVersionTemp, yearParameters);
            string mycolumn = string.Empty;
            string strVersion = string.Empty;
            // Null is returned only when the query yields no table; otherwise every row becomes a
            // ModelAccountInfo, with Version set where a lookup found a row.
            if (dtVersionTemp != null)
            {
                DataTable dtTemp = new DataTable();
                dtTemp = dtVersionTemp.Clone();
                // dtTemp ends up referring to the fetched table itself. The Version column is
                // therefore added to that table, and both names address the same row through index
                // i.
                dtTemp = dtVersionTemp;
                dtTemp.Columns.Add("Version", typeof(string));
                for (int i = 0; i < dtVersionTemp.Rows.Count; i++)
                {
                    mycolumn = dtVersionTemp.Rows[i]["DBName"].ToString();
                    // A row without a year database has a DBNull DBName, which renders as empty
                    // text, so it gets no lookup and its Version stays null.
                    if (mycolumn != null && mycolumn != "")
                    {
                        // Type 1 reads Ver from the year database's regioninfo table by DQDM; type
                        // 0 reads it from schoolinfo by XXDM. Both match against the account's
                        // DWDM, and only the first returned row's Ver is used.
                        if (dtVersionTemp.Rows[i]["type"].ToString() == "1")
                        {
                            strVersion = "select Ver from " + mycolumn + ".regioninfo where DQDM=@DWDM";
                        }
                        else if (dtVersionTemp.Rows[i]["type"].ToString() == "0")
                        {
                            strVersion = "select Ver from " + mycolumn + ".schoolinfo where XXDM=@DWDM";
                        }
                        if (strVersion != null && strVersion != "")
                        {
                            DbParameter[] dwdmParameters = new DbParameter[] { new MySqlParameter("@DWDM", dtVersionTemp.Rows[i]["DWDM"].ToString()) };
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
            // The new name is bound as a parameter, with null sent as an empty string. Returns
            // false when no accountinfo row has that AccountID.
            string sql = string.Format("update {0}.accountinfo set Name=@Name where AccountID={1}", SqlHelper.DBAccountName, id);
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@Name", newName ?? string.Empty) };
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
            string sql = string.Format("update {0}.accountinfo set Password=@Password where AccountID={1}", SqlHelper.DBAccountName, id);
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@Password", newPassword ?? string.Empty) };
            if (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters) > 0)
            {
                return true;
            }
            return false;
        }

        public ObservableCollection<ModelAccountInfo> Select(int year)
        {
            ObservableCollection<ModelAccountInfo> col = new ObservableCollection<ModelAccountInfo>();
            // Uses the same join and year filter as QueryVersion, but writes the year directly
            // into the SQL and computes no Version.
            string commandText = string.Format(@"SELECT a.* FROM {0}.accountinfo a LEFT OUTER JOIN {0}.accountinfodbs dbs on a.AccountID = dbs.AccountID WHERE dbs.`Year`={1} or dbs.`Year` is NULL", SqlHelper.DBAccountName, year.ToString());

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
            // Uses a fixed account database name rather than SqlHelper.DBAccountName. Returns the
            // raw table of AccountID, Name and DQDM for accounts that have any accountinfodbs row
            // with Year below 2016. Each account appears once, because IN filters rather than
            // joins.
            string cmdText = @"SELECT AccountID, Name, DQDM FROM jyjf2account.accountinfo WHERE AccountID IN 
                                (SELECT AccountID FROM jyjf2account.accountinfodbs WHERE Year < 2016)";
            return SqlHelper.DataBaseHelper.GetDataTable(cmdText);
        }

        public string GetDWDM(string dbName)
        {
            // Finds the owning account of a year database by its name. The subquery must return at
            // most one row; if two accountinfodbs rows share the name, the database raises an
            // error. No match returns an empty string.
            string cmdText = @"SELECT DWDM FROM jyjf2account.accountinfo WHERE accountid = (SELECT accountid FROM jyjf2account.accountinfodbs WHERE dbname = @DBName)";
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@DBName", dbName ?? string.Empty) };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdText, parameters);
            if (dt == null || dt.Rows.Count == 0)
            {
                return string.Empty;
            }

            return dt.Rows[0]["DWDM"].ToString();
        }
    }
}
