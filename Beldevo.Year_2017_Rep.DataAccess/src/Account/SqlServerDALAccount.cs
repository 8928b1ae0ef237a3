/*
 * Keeps the account registry in the database named by SqlHelper.DBAccountName. There, accountinfo
 * holds one row per account and accountinfodbs links an account to its per-year databases through
 * AccountID. Every statement runs through SqlHelper.DataBaseHelper; the delete path also pops a
 * pooled connection from ConnectionManager so that the row deletes share one transaction. Text
 * values are bound as string parameters through CreateParameter, while some ids, years and
 * database names are formatted straight into the SQL text. Plain-text password strings are passed
 * to SecureStringHelper.ResetStringMemory once their command has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using log4net;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.Account
{
    /// <summary>
    /// 得到帐套信息
    /// </summary>
    public class SqlServerDALAccount : IAccountDAL
    {
        /// <summary>
        /// Class-wide logger; only DeleteAccountAndDBSAndDataset writes to it, when its transaction
        /// fails.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(SqlServerDALAccount));
        #region IAccountDAL 成员

        /// <summary>
        /// 插入账套信息
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns></returns>
        public int Insert(ModelAccountInfo accountInfo)
        {
            // The new id starts from the largest AccountID already present in accountinfo.
            string sql1 = string.Format("select MAX(accountid) from {0}.dbo.accountinfo", SqlHelper.DBAccountName);
            int intNewAccountId = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql1);

            // Existing server databases whose names start with the jyjf2 prefix can also carry an
            // account id, so the new id must be larger than those as well.
            sql1 = "SELECT name FROM Master..SysDatabases where name like  'jyjf2_%' ";
            DataTable dtDataBases = SqlHelper.DataBaseHelper.GetDataTable(sql1);
            intNewAccountId += 1;
            if (dtDataBases != null)
            {
                foreach (DataRow dataRow in dtDataBases.Rows)
                {
                    string strSingleDataBaseName = dataRow[0].ToString();
                    // A name with more than three '_'-separated parts has its second part read as
                    // an id. For example, MAX = 5 gives a candidate of 6; the database
                    // "jyjf2_7_a_b" splits into four parts, and 7 ≥ 6, so the id becomes 8.
                    string[] arrDataBaseName = strSingleDataBaseName.Split('_');
                    if (arrDataBaseName.Length > 3)
                    {
                        int intDBINitSytle = 0;
                        // A part that does not parse leaves 0, which does not raise a positive
                        // candidate.
                        int.TryParse(arrDataBaseName[1], out intDBINitSytle);
                        if (intDBINitSytle >= intNewAccountId)
                        {
                            intNewAccountId = intDBINitSytle + 1;
                        }
                    }
                }
            }

            string Password = new string(accountInfo.Password.ToCharArray()); // the model holds plain text: a copy that ResetStringMemory may clear
            // identity_insert is switched on only around this INSERT, so that an explicit
            // AccountID can be written. All three statements run as one batch.
            string sql = string.Format("set identity_insert {0}.dbo.accountinfo ON ; INSERT INTO {0}.dbo.accountinfo (  Name,  Password,  Type,  DQDM,  DQMC,  DWDM,  DWMC,  UpdateTime ,AccountID) VALUES ( @Name, @Password, @Type, @DQDM, @DQMC, @DWDM, @DWMC, @UpdateTime, @AccountID); set identity_insert {0}.dbo.accountinfo OFF",
                                        SqlHelper.DBAccountName);
            // Region and unit codes are stored upper-cased, and UpdateTime goes in as the text
            // ToFormat produces. AccountID is the only parameter bound as a number rather than
            // through CreateParameter.
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@Name", accountInfo.Name),
                CreateParameter("@Password", Password),
                CreateParameter("@Type", accountInfo.Type),
                CreateParameter("@DQDM", accountInfo.DQDM.ToUpper()),
                CreateParameter("@DQMC", accountInfo.DQMC),
                CreateParameter("@DWDM", accountInfo.DWDM.ToUpper()),
                CreateParameter("@DWMC", accountInfo.DWMC),
                CreateParameter("@UpdateTime", accountInfo.UpdateTime.ToFormat()),
                new SqlParameter("@AccountID", intNewAccountId)
            };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
            // The password copy and the SQL text are cleared only after the command has run.
            SecureStringHelper.ResetStringMemory(Password);
            SecureStringHelper.ResetStringMemory(sql);
            // Returns the id that was written, not the affected-row count.
            return intNewAccountId;
        }

        /// <summary>
        /// 等到满足这个名称的行数
        /// </summary>
        /// <param name="accountName"></param>
        /// <returns></returns>
        public int Count(string accountName, int year)
        {
            // Counts accounts with exactly this name that own a database for the given year. An
            // account with no accountinfodbs row for that year is not counted.
            string sql = string.Format(@"SELECT COUNT(*) FROM {0}.dbo.accountinfo WHERE Name=@Name AND
                                         AccountID IN(SELECT AccountID FROM {0}.dbo.accountinfodbs WHERE Year=@Year)", 
                                         SqlHelper.DBAccountName);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@Name", accountName),
                CreateParameter("@Year", year)
            };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            // A null or empty result gives 0; otherwise the COUNT value is returned.
            if (dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            return 0;
        }

        /// <summary>
        /// 删除帐套并删除所有与帐套相关的数据库及数据集
        /// </summary>
        /// <param name="AccountID"></param>
        /// <param name="nowAccountID"></param>
        /// <returns></returns>
        public bool DeleteAccountAndDBSAndDataset(int AccountID,int nowAccountID)
        {
            // Stays false unless the transaction commits.
            bool result = false;
            //执行删除帐套的同时将相关数据库和数据集名称拿到
            string sql = string.Format(@"SELECT DBName FROM {0}.dbo.accountinfodbs WHERE AccountID={1}", SqlHelper.DBAccountName, AccountID);
            // Returns one row per database of the account. With no rows, the loop is skipped and
            // only the two row deletes run.
            DataTable dtDBsAndDSs = SqlHelper.DataBaseHelper.GetDataTable(sql);
            List<string> sqlList = new List<string>();
            
            
            //执行删除相关数据库
            for (int i = 0; i < dtDBsAndDSs.Rows.Count; i++)
            {
                // When the account being deleted is the one in use, ConnectionManager is first
                // switched to master, because SQL Server cannot drop a database that a session is
                // using.
                if (AccountID == nowAccountID)
                {
                    ConnectionManager.Instance.ChangeDataBase("master");
                }
                
                // SINGLE_USER WITH ROLLBACK IMMEDIATE ends other sessions and rolls back their
                // open work, so the DROP is not blocked. The DB_ID check skips names whose
                // database no longer exists.
                sqlList.Add(string.Format("IF DB_ID('{0}') IS NOT NULL BEGIN ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE; DROP DATABASE {0} END",
                    dtDBsAndDSs.Achieve<string>(i, "DBName")));
            }

            // The row deletes come after all drops in the list: the accountinfodbs rows first,
            // then the accountinfo row.
            sqlList.Add(string.Format(@"delete from {0}.dbo.accountinfodbs where AccountID={1}", SqlHelper.DBAccountName, AccountID));
            sqlList.Add(string.Format(@"delete from {0}.dbo.accountinfo where AccountID={1}", SqlHelper.DBAccountName, AccountID)); 

            // A pooled connection is taken and opened only if it is not open already.
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction trans = connection.BeginTransaction()) // 开始事务
                {
                    try
                    {
                        foreach (string singleSql in sqlList)
                        {
                            // SQL Server runs ALTER/DROP DATABASE only outside a user transaction, so
                            // only the row deletes run in it; a dropped database is not rolled back.
                            if (singleSql.StartsWith("delete"))
                                SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, singleSql);
                            else
                                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, singleSql);
                        }
                        // The commit covers only the statements that ran on trans.
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        log.Error("删除帐套及数据库数据库关联表出现错误", ex);
                        // The error is logged and not rethrown, so the caller sees only false.
                        trans.Rollback();
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// 查询管理中心查询版本
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear)
        {
            ObservableCollection<ModelAccountInfo> collection = new ObservableCollection<ModelAccountInfo>();
            // The left join keeps accounts that have no database row (Year null) next to those
            // with a database for the given year.
            string sql = string.Format(@"select a.* ,adbs.DBName,adbs.Year from {0}.dbo.accountinfo a left join {0}.dbo.accountinfodbs adbs ON adbs.AccountID=a.AccountID where adbs.Year=@Year or adbs.Year is null", SqlHelper.DBAccountName);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { CreateParameter("@Year", currentYear) });
            string dbName = string.Empty;
            string sqls = string.Empty;
            if (dt != null)
            {
                DataTable dtCopy = new DataTable();
                dtCopy = dt.Clone();
                // From here on, dtCopy and dt are the same table object, so the added Version
                // column and row index i refer to the same rows in both.
                dtCopy = dt;
                //最后一列添加版本信息
                dtCopy.Columns.Add("Version", typeof(string));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dbName = dt.Rows[i]["DBName"].ToString();
                    if (dbName != null && dbName != "")
                    {
                        // For type "1", the version comes from the account database's regioninfo
                        // row whose DQDM equals the account's DWDM. For type "0", it comes from
                        // schoolinfo, matched by XXDM.
                        if (dt.Rows[i]["type"].ToString() == "1")
                        {
                            sqls = "select Ver from " + dbName + ".dbo.regioninfo where DQDM=@DWDM";
                        }
                        else if (dt.Rows[i]["type"].ToString() == "0")
                        {
                            sqls = "select Ver from " + dbName + ".dbo.schoolinfo where XXDM=@DWDM";
                        }
                        if (sqls != null && sqls != "")
                        {
                            DataTable dtTemp = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqls, new DbParameter[] { CreateParameter("@DWDM", dt.Rows[i]["DWDM"].ToString()) });
                            // Only the first matching Ver is used; with no match, that row's
                            // Version stays DBNull.
                            if (dtTemp != null && dtTemp.Rows.Count != 0)
                            {
                                dtCopy.Rows[i]["Version"] = dtTemp.Rows[0]["Ver"].ToString();
                            }
                        }
                    }
                }
                for (int i = 0; i < dtCopy.Rows.Count; i++)
                {
                    DataRow dr = dtCopy.Rows[i];
                    // Each row, Version included, becomes one ModelAccountInfo.
                    collection.Add(new ModelAccountInfo(dr));
                }
                return collection;
            }
            else
            {
                // A null table from the helper gives null, not an empty collection.
                return null;
            }

        }

        /// <summary>
        /// 更新账套名字
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateZTName(string newName,int id)
        {
            string sql = string.Format(@"update {0}.dbo.accountinfo set Name=@Name where AccountID={1}",SqlHelper.DBAccountName,id);
            int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text,sql, new DbParameter[] { CreateParameter("@Name", newName) });
            // True when at least one row changed; an unknown id gives false.
            return result > 0;
        }

        /// <summary>
        /// 更新账套密码
        /// </summary>
        /// <param name="newPassword"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateZTPassword(System.Security.SecureString newPassword, int id)
        {
            // The secure string becomes plain text only for this update and is cleared once the
            // command has run.
            string password = SecureStringHelper.SecureStringToString(newPassword);
            string sql = string.Format(@"update {0}.dbo.accountinfo set Password=@Password where AccountID={1}", SqlHelper.DBAccountName, id);
            int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[] { CreateParameter("@Password", password) });
            SecureStringHelper.ResetStringMemory(password);
            SecureStringHelper.ResetStringMemory(sql);
            return result > 0;
        }

        /// <summary>
        /// 基础信息中心修改账套信息
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns></returns>
        public int UpdateZT(ModelAccountInfo accountInfo)
        {
            // The account is found through its database. DBName must equal the new Name with every
            // "还原" removed; for example, Name "abc还原" matches database "abc". The subquery must
            // yield at most one row, or SQL Server rejects the statement.
            string sql = string.Format(@"UPDATE {0}.dbo.accountinfo SET NAME=@Name,TYPE=@Type,DQDM=@DQDM,DQMC=@DQMC,DWDM=@DWDM,DWMC=@DWMC
                                        WHERE AccountID=(SELECT AccountID FROM {0}.dbo.accountinfodbs WHERE DBName=@DBName)",
                                             SqlHelper.DBAccountName
                                             );
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@Name", accountInfo.Name),
                CreateParameter("@Type", accountInfo.Type),
                CreateParameter("@DQDM", accountInfo.DQDM),
                CreateParameter("@DQMC", accountInfo.DQMC),
                CreateParameter("@DWDM", accountInfo.DWDM),
                CreateParameter("@DWMC", accountInfo.DWMC),
                CreateParameter("@DBName", accountInfo.Name.Replace("还原", ""))
            };
            // Returns the number of rows the update affected.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 查询此年度可用的账套
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> Select(int year)
        {
            ObservableCollection<ModelAccountInfo> collection = new ObservableCollection<ModelAccountInfo>();
            // The year is written into the SQL text. Accounts without a database row are included,
            // and an account with several databases in that year is returned once per database.
            string sql = string.Format(
  @"SELECT a.* FROM {0}.[dbo].[accountinfo] a LEFT OUTER JOIN {0}.[dbo].[accountinfodbs] dbs
on a.AccountID = dbs.AccountID
WHERE dbs.[Year]={1} or dbs.[Year] is NULL",
                 SqlHelper.DBAccountName, year.ToString());
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Each reader row becomes one ModelAccountInfo; the reader is disposed when the
                // loop ends.
                while (reader.Read())
                {
                    collection.Add(new ModelAccountInfo(reader));
                }
            }
            return collection;
        }

        /// <summary>
        /// 不用了
        /// 查询上年的账套
        /// </summary>
        /// <returns></returns>
        public DataTable SelectLastYearAccounts()
        {
            string sql = string.Format(@"SELECT  AccountID, Name, DQDM FROM jyjf2account.dbo.accountinfo WHERE AccountID IN 
                            (SELECT AccountID FROM jyjf2account.dbo.accountinfodbs WHERE Year={0})",
                             2016); // the 2017 edition's last year, as MySqlDALAccount has it

            // Reads the fixed jyjf2account database rather than DBAccountName.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 查询DWDM
        /// </summary>
        /// <param name="dbName">DBNAME</param>
        /// <returns></returns>
        public string GetDWDM(string dbName)
        {
            // The account is located by database name; the subquery must return at most one row.
            string sql = @"SELECT DWDM FROM jyjf2account.dbo.accountinfo WHERE accountid = (SELECT accountid FROM jyjf2account.dbo.accountinfodbs WHERE dbname = @DBName)";

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { CreateParameter("@DBName", dbName) });
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["DWDM"].ToString();
            }

            // No matching account gives an empty string, never null.
            return string.Empty;
        }
       
        /// <summary>
        /// 增加记录生成时间字段
        /// 防止老版本的账套插入数据时出错
        /// </summary>
        /// <returns></returns>
        public bool AddTimeStamp()
        {
            // A syscolumns row for CreateTime on accountinfo means the column already exists.
            string sql = string.Format("use {0};select * from syscolumns where id=object_id('accountinfo') and name='CreateTime'", SqlHelper.DBAccountName);
            if (SqlHelper.DataBaseHelper.GetDataTable(sql).Rows.Count <= 0)
            {
                //添加记录生成时间
                sql = "ALTER TABLE [jyjf2account].[dbo].[accountinfo] ADD CreateTime smalldatetime DEFAULT getdate();";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);//有默认值，不用改
                // Returns true only when the column was added by this call, and false when it was
                // already there.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 切库到指定AccountInfo库
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="dbName"></param>
        public void ChangeToSpecificDataBase(DbTransaction trans, string dbName)
        {
            // A null or empty name leaves the connection's database unchanged.
            if (string.IsNullOrEmpty(dbName))
            {
                return;
            }
            // USE runs on the transaction's connection, so later commands on that transaction
            // resolve unqualified table names in dbName.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, string.Format("use {0};", dbName), new DbParameter[0]);
        }
        #endregion

        /// <summary>
        /// 生成SQL参数，值按文本传入
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static SqlParameter CreateParameter(string name, object value)
        {
            // Every value is bound as text: Type 1 becomes "1", and a null value becomes an empty
            // string (Convert.ToString of a null object), not DBNull.
            return new SqlParameter(name, Convert.ToString(value));
        }
    }
}
