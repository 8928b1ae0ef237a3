/*
 * Reads and writes account records in the accountinfo table of the database named by
 * SqlHelper.DBAccountName, and in accountinfodbs, which links each AccountID to database names and
 * years. Every statement is built as text. String values pass through EscapeSqlValue so they stay
 * inside quoted literals, and database names pass through QuoteIdentifier. Most methods run one
 * statement through SqlHelper.DataBaseHelper. The delete method runs its whole list of statements
 * inside one transaction on a connection from ConnectionManager.Instance. QueryVersion first reads
 * the accounts, then queries each linked database for a Ver value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using System.Data.Common;
using IxvoLia.Model.Account;
using IxvoLia.Unity;

namespace Beldevo.DataAccess.Account
{
    /// <summary>
    /// 帐套信息数据库访问类
    /// </summary>
    public class SqlServerDALAccount : IAccountDAL
    {
        /// <summary>
        /// Used only by DeleteAccountAndDBSAndDataset, to record the exception before the
        /// transaction is rolled back.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SqlServerDALAccount));

        /// <summary>
        /// 插入新的帐套信息
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns>-1 未执行;0 未影响任何行;1 影响1行</returns>
        public int Insert(ModelAccountInfo accountInfo)
        {

            // Type and UpdateTime are not escaped: Type is formatted as it is, and UpdateTime goes
            // through ToFormat. Placeholder {8} qualifies the table with the account database
            // name. The trailing select @@identity makes the scalar result the identity value of
            // the new row, not a row count.
            string sqlText = string.Format("INSERT INTO {8}.dbo.accountinfo ( Name,  Password,  Type,  DQDM,  DQMC,  DWDM,  DWMC,  UpdateTime)" +
                                           " VALUES ( '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}');select @@identity",
                                            EscapeSqlValue(accountInfo.Name),
                                            EscapeSqlValue(accountInfo.Password),
                                            accountInfo.Type,
                                            EscapeSqlValue(accountInfo.DQDM),
                                            EscapeSqlValue(accountInfo.DQMC),
                                            EscapeSqlValue(accountInfo.DWDM),
                                            EscapeSqlValue(accountInfo.DWMC),
                                            accountInfo.UpdateTime.ToFormat(),
                                            SqlHelper.DBAccountName
                                            );

            //执行执行方法返回账套主键值
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sqlText);
        }

        /// <summary>
        /// 查询当前系统中符合该名称账套个数
        /// </summary>
        /// <param name="AccountName"></param>
        /// <returns></returns>
        public int Count(string AccountName)
        {
            //查询语句
            string sqlText = string.Format(@"select count(*) from {0}.dbo.accountinfo where Name='{1}'", SqlHelper.DBAccountName, EscapeSqlValue(AccountName));
            //执行执行方法返回符合条件的账套个数。
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sqlText);
        }

        /// <summary>
        /// 根据账套id删除账套及数据库数据集关联表
        /// </summary>
        /// <param name="AccountID"></param>
        public bool DeleteAccountAndDBSAndDataset(int AccountID)
        {
            // Stays false unless every statement ran and the commit succeeded.
            bool result = false;
            // 根据账套id查询数据表名
            string sqlTextForSelect = string.Format(@"SELECT DBName FROM {0}.dbo.accountinfodbs WHERE AccountID={1}",
                SqlHelper.DBAccountName,
                AccountID);
            // 根据sql语句查询账套详细数据
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sqlTextForSelect);
            // Order matters: the DROP DATABASE statements come first, then the link rows, then the
            // account row itself. For example, an account with two linked databases yields four
            // statements. If a statement fails, the rollback also undoes the link and account
            // deletes.
            List<string> sqlTextes = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // 根据账套id查询到的数据表名加入到删除sql语名的集合中
                sqlTextes.Add(string.Format(@"DROP DATABASE IF EXISTS {0}", QuoteIdentifier(dt.Achieve<string>(i, "DBName"))));
            }
            // 账套数据库关联表删除
            sqlTextes.Add(string.Format(@"delete from {0}.dbo.accountinfodbs where AccountID={1}", SqlHelper.DBAccountName, AccountID));
            // 根据账套id删除账套
            sqlTextes.Add(string.Format(@"delete from {0}.dbo.accountinfo where AccountID={1}", SqlHelper.DBAccountName, AccountID));

            // The pooled connection is disposed when this block ends, whether the work committed
            // or rolled back.
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                // BeginTransaction needs an open connection, so a closed pooled connection is
                // opened here first.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                using (DbTransaction tans = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var item in sqlTextes)
                        {
                            // The affected-row count is ignored. Only an exception stops the loop,
                            // so a DELETE that matches no rows still counts as success.
                            int count = SqlHelper.DataBaseHelper.ExecuteNonQuery(tans, CommandType.Text, item);
                        }
                        tans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and swallowed, not rethrown. Callers only see
                        // the false result.
                        log.Error("删除帐套及数据库数据库关联表出现错误", ex);
                        tans.Rollback();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取系统中的账套信息集合
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelAccountInfo> Select()
        {

            ObservableCollection<ModelAccountInfo> accountList = new ObservableCollection<ModelAccountInfo>();
            // Reads every account, with no filter. Each reader row is turned into a
            // ModelAccountInfo by its DbDataReader constructor, and the using block disposes the
            // reader after the last row.
            string sqlText = string.Format("select * from {0}.dbo.accountinfo", SqlHelper.DBAccountName);

            using (DbDataReader sreader = SqlHelper.DataBaseHelper.ExecuteReader(sqlText))
            {
                while (sreader.Read())
                {
                    accountList.Add(new ModelAccountInfo(sreader));
                }
            }
            return accountList;
        }

        /// <summary>
        /// The left join keeps every account, even one with no database for currentYear; DBName is
        /// then null for that row. For rows that do have a database, a Version column is filled
        /// from that database's regioninfo (type "1") or schoolinfo (type "0"), matched on the
        /// account's DWDM. Returns null only when the first query's table is null.
        /// </summary>
        public ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear)
        {
            ObservableCollection<ModelAccountInfo> accountList = new ObservableCollection<ModelAccountInfo>();

            string sqlText = string.Format("select a.* ,adbs.DBName,adbs.Year from {0}.dbo.accountinfo a " +
                "left join {0}.dbo.accountinfodbs adbs ON adbs.AccountID=a.AccountID AND adbs.Year='{1}'", SqlHelper.DBAccountName, EscapeSqlValue(currentYear));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText);
            string str = string.Empty;
            // Holds the per-row version query. It is assigned only for type "1" or "0".
            string sqlText2 = string.Empty;
            if (dt != null)
            {
                DataTable dtWithVersion = new DataTable();
                dtWithVersion = dt.Clone();
                // dtWithVersion ends up as the same object as dt, not a copy, so the Version column is
                // added to dt and rows written by index k line up with dt's rows.
                dtWithVersion = dt;
                dtWithVersion.Columns.Add("Version", typeof(string));
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    str = dt.Rows[k]["DBName"].ToString();
                    // A DBNull DBName turns into an empty string through ToString, so accounts
                    // without a database for the year keep a null Version.
                    if (str != null && str != "")
                    {

                        if (dt.Rows[k]["type"].ToString() == "1")
                        {
                            sqlText2 = "select Ver from " + QuoteIdentifier(str) + ".dbo.regioninfo where DQDM='" + EscapeSqlValue(dt.Rows[k]["DWDM"].ToString()) + "'";
                        }
                        else if (dt.Rows[k]["type"].ToString() == "0")
                        {
                            sqlText2 = "select Ver from " + QuoteIdentifier(str) + ".dbo.schoolinfo where XXDM='" + EscapeSqlValue(dt.Rows[k]["DWDM"].ToString()) + "'";
                        }
                        if (sqlText2 != null && sqlText2 != "")
                        {
                            DataTable dtt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText2);
                            // Only the first row's Ver is used, even if the code matches several
                            // rows.
                            if (dtt.Rows.Count != 0 && dtt != null)
                            {
                                dtWithVersion.Rows[k]["Version"] = dtt.Rows[0]["Ver"].ToString();
                            }

                        }
                    }

                }


                // Each row, now carrying the Version column, becomes a ModelAccountInfo through
                // its DataRow constructor.
                for (int i = 0; i < dtWithVersion.Rows.Count; i++)
                {

                    DataRow dr = dtWithVersion.Rows[i];
                    accountList.Add(new ModelAccountInfo(dr));
                }

                return accountList;
            }

            return null;
        }

        //修改帐套名称
        public bool UpdateZTName(string newName, int id)
        {
            // The result is true when at least one row changed. An id that matches no account
            // gives false and raises no error.
            string sqlText = string.Format("update {0}.dbo.accountinfo set Name='{1}' where AccountID={2}", SqlHelper.DBAccountName, EscapeSqlValue(newName), id);
            int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlText);

            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(object value)
        {
            // Doubling single quotes keeps the value inside its quoted literal; for example,
            // O'Neil becomes O''Neil. Null stays null, which string.Format writes as an empty
            // string.
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 将数据库名称作为标识符引用
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in brackets and doubles any closing bracket, so db]x becomes [db]]x].
            // Null becomes [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

    }
}
