/*
 * Reads and writes account records held in a shared account schema on MySQL, and creates, renames,
 * re-passwords and deletes them. Every statement is built as text, with string values passed
 * through EscapeSql, and run through SqlHelper.DataBaseHelper. Two link tables drive the lookups:
 * accountinfo holds the account rows and accountinfodbs maps each AccountID to per-year database
 * names. Those database names are in turn queried for version data, dropped on delete, or switched
 * to with USE inside a caller's transaction. Password values are cleared with SecureStringHelper
 * right after their statement runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using log4net;
using MySql.Data.MySqlClient;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Beldevo.Year_2017_Rep.DataAccess.Account
{
    public class MySqlDALAccount : IAccountDAL
    {
        /// <summary>
        /// 插入一个帐套
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns>AccountId</returns>
        public int Insert(ModelAccountInfo accountInfo)
        {
            // The next id starts from the highest AccountID already stored in accountinfo.
            string sqlText = string.Format("select MAX(accountid) from {0}.accountinfo", SqlHelper.DBAccountName);
            int maxId = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sqlText);

            // Database names on the server are also scanned, so a new id never collides with an id
            // already embedded in an existing database name.
            string sql = "SHOW DATABASES";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
            maxId++;
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string dbname = row[0].ToString();
                    string[] s = dbname.Split('_');
                    // Only names that split into more than three parts on '_' are treated as
                    // carrying an id, taken from the second part. For example, if MAX(accountid)
                    // is 7, maxId becomes 8, and a database "a_12_b_c" lifts it to 13. A second
                    // part that does not parse gives 0 and changes nothing.
                    if (s.Length > 3)
                    {
                        int id = 0;
                        int.TryParse(s[1], out id);
                        if (id >= maxId)
                        {
                            maxId = id + 1;
                        }
                    }

                }
            }

            string pass = new string(accountInfo.Password.ToCharArray()); // the model holds plain text: a copy that ResetStringMemory may clear
            // AccountID is written explicitly from maxId. The scalar returned by the trailing
            // select @@identity is discarded, and the method returns maxId.
            string cmdText = string.Format(@"INSERT INTO {8}.accountinfo ( Name,  Password,  Type,  DQDM,  DQMC,  DWDM,  DWMC,  UpdateTime ,AccountID) VALUES ( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}' , {9});select @@identity"
                , EscapeSql(accountInfo.Name), EscapeSql(pass), accountInfo.Type, EscapeSql(accountInfo.DQDM.ToUpper()), EscapeSql(accountInfo.DQMC), EscapeSql(accountInfo.DWDM.ToUpper()), EscapeSql(accountInfo.DWMC), accountInfo.UpdateTime.ToFormat(),
                SqlHelper.DBAccountName, maxId);
            SqlHelper.DataBaseHelper.ExecuteScalar<int>(cmdText);
            // Both the password copy and the command text contain the plain password, so both are
            // cleared once the statement has run.
            SecureStringHelper.ResetStringMemory(pass);
            SecureStringHelper.ResetStringMemory(cmdText);
            return maxId;
        }


        /// <summary>
        /// 重名统计
        /// </summary>
        /// <param name="accountName"></param>
        /// <returns></returns>
        public int Count(string accountName, int year)
        {
            // Counts accounts with this exact name that have a database row for the given year.
            // Accounts with no accountinfodbs row are not counted.
            string cmdText = string.Format(
@"SELECT COUNT(*) FROM {0}.`accountinfo` WHERE NAME='{1}' AND
                                         AccountID IN(SELECT AccountID FROM {0}.`accountinfodbs` WHERE `Year`='{2}')",
                                         SqlHelper.DBAccountName, EscapeSql(accountName), year);
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(cmdText);
        }

        /// <summary>
        /// 删除帐套及数据库
        /// </summary>
        /// <param name="AccountID"></param>
        /// <param name="nowAccountID"></param>
        /// <returns></returns>
        public bool DeleteAccountAndDBSAndDataset(int AccountID, int nowAccountID)
        {
            bool flag=false;
            // Collects every database name linked to the account so that each one can be dropped.
            string strZT = string.Format("SELECT DBName FROM {0}.accountinfodbs WHERE AccountID={1}", SqlHelper.DBAccountName, AccountID);
            DataTable dtZT = SqlHelper.DataBaseHelper.GetDataTable(strZT);

            List<string> sqlLst=new List<string>();
            for (int i = 0; i < dtZT.Rows.Count; i++)
            {
                sqlLst.Add(string.Format("DROP DATABASE IF EXISTS {0}",dtZT.Achieve<string>(i,"DBName")));                            
            }
            // Link rows are deleted before the account row, and all statements share one
            // transaction on a pooled connection.
            sqlLst.Add(string.Format("delete from {0}.accountinfodbs where AccountID={1}", SqlHelper.DBAccountName, AccountID));
            sqlLst.Add(string.Format("delete from {0}.accountinfo where AccountID={1}", SqlHelper.DBAccountName, AccountID));

            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var sql in sqlLst)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        }
                        // flag becomes true only after Commit succeeds. Any exception from a
                        // statement or from the commit is logged, rolled back, and reported as
                        // false.
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        log.Error("删除帐套及数据库数据库关联表出现错误",ex);
                        trans.Rollback();
                    }
                }
            }

            return flag;
        }
        
        /// <summary>
        /// 查询帐套及其版本信息
        /// </summary>
        /// <param name="currentYear"></param>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear)
        {

            ObservableCollection<ModelAccountInfo> dtAccount = new ObservableCollection<ModelAccountInfo>();
            // The left join keeps accounts that have no database row at all (Year NULL) alongside
            // those linked to currentYear.
            string strcmd1 = string.Format(@"select a.* ,adbs.DBName,adbs.Year from {0}.accountinfo a left join {0}.accountinfodbs adbs ON adbs.AccountID=a.AccountID where adbs.Year='{1}' or adbs.`Year` is NULL", SqlHelper.DBAccountName, EscapeSql(currentYear));
            

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strcmd1);
            string _DBName = string.Empty;
            string strcmd2 = string.Empty;

            if (dt != null)
            {
                DataTable dtV = new DataTable();
                // dtV ends up referring to the same table as dt. The Version column added next
                // therefore appears in dt too, and row index k addresses the same row in both
                // loops.
                dtV = dt.Clone();
                dtV = dt;
                dtV.Columns.Add("Version", typeof(string));

                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    _DBName = dt.Rows[k]["DBName"].ToString();

                    if (_DBName != null && _DBName != "")
                    {
                        // Type "1" reads the version from regioninfo, matched on DQDM. Type "0"
                        // reads it from schoolinfo, matched on XXDM. In both cases the account's
                        // DWDM is used as the key, inside that account's own database.
                        if (dt.Rows[k]["type"].ToString() == "1")
                        {
                            strcmd2 = "select Ver from " + _DBName + ".regioninfo where DQDM='" + EscapeSql(dt.Rows[k]["DWDM"].ToString()) + "'";
                        }
                        else if (dt.Rows[k]["type"].ToString() == "0")
                        {
                            strcmd2 = "select Ver from " + _DBName + ".schoolinfo where XXDM='" + EscapeSql(dt.Rows[k]["DWDM"].ToString()) + "'";
                        }
                        if (strcmd2 != null && strcmd2 != "")
                        {
                            DataTable dt1 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strcmd2);
                            // Only the first matching row's Ver is used. Rows with no match keep a
                            // null Version.
                            if (dt1.Rows.Count != 0 && dt1 != null)
                            {
                                dtV.Rows[k]["Version"] = dt1.Rows[0]["Ver"].ToString();
                            }
                        }
                    }
                }

                for (int i = 0; i < dtV.Rows.Count; i++)
                {
                    DataRow dr = dtV.Rows[i];
                    dtAccount.Add(new ModelAccountInfo(dr));
                }
                return dtAccount;
            }
            // A null table from the query yields null rather than an empty collection.
            return null;
        }

        /// <summary>
        /// 更换帐套名称
        /// </summary>
        /// <param name="newName">新名称</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public bool UpdateZTName(string newName, int id)
        {
            // Returns true when at least one row changed. A nonexistent id gives false.
            string sql = string.Format(@"update {0}.accountinfo set Name='{1}' where AccountID={2}", SqlHelper.DBAccountName, EscapeSql(newName), id);
            int i = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改密码 SecureString
        /// </summary>
        /// <param name="newPassword">新密码</param>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public bool UpdateZTPassword(SecureString newPassword, int id)
        {
            // The SecureString is converted to a plain string only for building the statement. The
            // plain string and the SQL are cleared after execution, whatever the row count.
            string p = SecureStringHelper.SecureStringToString(newPassword);
            string sql = string.Format(@"update {0}.accountinfo set Password='{1}' where AccountID={2}", SqlHelper.DBAccountName, EscapeSql(p), id);
            int i = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
            SecureStringHelper.ResetStringMemory(p);
            SecureStringHelper.ResetStringMemory(sql);
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改帐套所有信息
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns></returns>
        public int UpdateZT(ModelAccountInfo accountInfo)
        {
            // The target row is found through accountinfodbs, by DBName equal to the account name
            // with "还原" removed, not by accountInfo's own id. The returned value is the number of
            // affected rows, 0 if no database name matches.
            string cmdtext = string.Format(
                @"UPDATE {0}.accountinfo SET NAME='{1}',TYPE='{2}',DQDM='{3}',DQMC='{4}',DWDM='{5}',DWMC='{6}'
                                        WHERE AccountID=(SELECT AccountID FROM {0}.accountinfodbs WHERE DBName='{7}')",
                                            SqlHelper.DBAccountName, EscapeSql(accountInfo.Name), accountInfo.Type, EscapeSql(accountInfo.DQDM), EscapeSql(accountInfo.DQMC), EscapeSql(accountInfo.DWDM), EscapeSql(accountInfo.DWMC)
                                            , EscapeSql(accountInfo.Name.Replace("还原", "")));
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(cmdtext);


        }

        /// <summary>
        /// 查询指定年份及未关联年份的所有帐套信息
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> Select(int year)
        {
            ObservableCollection<ModelAccountInfo> accountInfoLst = new ObservableCollection<ModelAccountInfo>();
			// Uses the same year-or-unlinked filter as QueryVersion, but reads rows straight into
			// models with no version lookup.
			string cmdText = string.Format("SELECT a.* FROM {0}.accountinfo a LEFT OUTER JOIN {0}.accountinfodbs dbs on a.AccountID = dbs.AccountID WHERE dbs.`Year`={1} or dbs.`Year` is NULL", SqlHelper.DBAccountName, year.ToString());

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(cmdText))
            {
                while (dr.Read())
                {
                    accountInfoLst.Add(new ModelAccountInfo(dr));
                }
            }
            return accountInfoLst;
        }

		/// <summary>
		/// 查询2016年度的帐套信息
		/// </summary>
		/// <returns></returns>
        public DataTable SelectLastYearAccounts()
		{
		    // Schema name and year are fixed in the text here, unlike the methods above, which use
		    // SqlHelper.DBAccountName.
		    string cmdText = "SELECT AccountID, Name, DQDM FROM jyjf2account.accountinfo WHERE AccountID IN " +
		                     "(SELECT AccountID FROM jyjf2account.accountinfodbs WHERE Year = 2016)";

		    return SqlHelper.DataBaseHelper.GetDataTable(cmdText);
		}

        /// <summary>
        /// 根据数据库名获取单位代码
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        public string GetDWDM(string dbName)
        {
            // The account is resolved from its database name through accountinfodbs.
            string sql = string.Format(
            @"SELECT DWDM FROM jyjf2account.accountinfo WHERE accountid = (SELECT accountid FROM jyjf2account.accountinfodbs WHERE dbname = '{0}')", EscapeSql(dbName));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sql);

            // Returns an empty string when no account matches or the query returns null.
            if (dt == null || dt.Rows.Count == 0) return string.Empty;
            return dt.Rows[0]["DWDM"].ToString();
        }

        public bool AddTimeStamp()
        {
            // DESC with a column name returns one row if CreateTime exists and none otherwise.
            string cs = string.Format("DESC {0}.`accountinfo` CreateTime", SqlHelper.DBAccountName);
            if (SqlHelper.DataBaseHelper.GetDataTable(cs).Rows.Count <= 0)
            {
                // Adds the column with a current-timestamp default. The method returns true only
                // when it actually altered the table, so repeated calls after the first return
                // false.
                string sqlstr = "ALTER TABLE jyjf2account.`accountinfo` ADD CreateTime TIMESTAMP DEFAULT CURRENT_TIMESTAMP NULL;";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlstr);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Issues USE on the caller's transaction, so later statements on that transaction run
        /// against dbName. A null or empty name leaves the current database unchanged.
        /// </summary>
        public void ChangeToSpecificDataBase(DbTransaction trans,  string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
            {
                return;
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans,CommandType.Text, string.Format("use {0};", dbName));
            
        }

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Null passes through as null, and string.Format renders it as an empty value inside
            // the quotes.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Used by DeleteAccountAndDBSAndDataset to record the exception before rolling back.
        /// </summary>
        private ILog log = log4net.LogManager.GetLogger(typeof(MySqlDALAccount));
    }
}
