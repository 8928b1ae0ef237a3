/*
 * Stores and reads account records in the accountinfo table of the database named by
 * SqlHelper.DBAccountName, and links each account to its per-year databases through
 * accountinfodbs. Most methods build one SQL statement, send values through CreateParameter, and
 * run it on the shared SqlHelper.DataBaseHelper. DeleteAccountAndDBSAndDataset first reads the
 * linked database names, then runs the drops and deletes on one pooled connection inside a
 * transaction. QueryVersion joins accounts to the databases for a given year, then runs a second
 * query per row to fill a Version column before building the models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxvoLia.Model.Account;
using System.Data;
using System.Data.Common;
using IxvoLia.Unity;
using MySql.Data.MySqlClient;

namespace Beldevo.DataAccess.Account
{
    /// <summary>
    /// 帐户信息访问(MySQL)
    /// </summary>
    public class MySqlDALAccount : IAccountDAL
    {
        /// <summary>
        /// Used only when a delete in DeleteAccountAndDBSAndDataset fails, to record the exception
        /// before rolling back.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDALAccount));
        /// <summary>
        /// 增加帐户信息
        /// </summary>
        /// <param name="accountInfo">帐户信息</param>
        /// <returns>新增的ID</returns>
        public int Insert(ModelAccountInfo accountInfo)
        {
            // The statement inserts the row and, in the same batch, selects @@identity, so the
            // scalar read back is the key generated for the new row. Only the schema name is
            // formatted into the text; every value goes in as a parameter.
            string sqlInsert = string.Format(
                @"INSERT INTO {0}.accountinfo (
                        Name,
                        Password,
                        Type,
                        DQDM,
                        DQMC,
                        DWDM,
                        DWMC,
                        UpdateTime)
                VALUES (
                         @Name,
                         @Password,
                         @Type,
                         @DQDM,
                         @DQMC,
                         @DWDM,
                         @DWMC,
                         @UpdateTime);select @@identity"
                    , SqlHelper.DBAccountName);
            // CreateParameter sends every value as text, and UpdateTime is first turned into a
            // string by ToFormat.
            object result = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlInsert
                    , CreateParameter("@Name", accountInfo.Name)
                    , CreateParameter("@Password", accountInfo.Password)
                    , CreateParameter("@Type", accountInfo.Type)
                    , CreateParameter("@DQDM", accountInfo.DQDM)
                    , CreateParameter("@DQMC", accountInfo.DQMC)
                    , CreateParameter("@DWDM", accountInfo.DWDM)
                    , CreateParameter("@DWMC", accountInfo.DWMC)
                    , CreateParameter("@UpdateTime", accountInfo.UpdateTime.ToFormat()));
            // When the batch returns no value or DBNull, the method returns 0 instead of an ID, so
            // callers can read 0 as "no ID obtained".
            return result != null && result != DBNull.Value ? result.ConvertTypeDefault<int>() : 0;
        }

        /// <summary>
        /// 获取AccounmtName的数量
        /// </summary>
        /// <param name="AccountName">AccounmtName名称</param>
        /// <returns>AccounmtName的数量</returns>
        public int Count(string AccountName)
        {
            // Counts rows whose Name matches the argument. No match gives 0, so a result above 0
            // means the name is already used.
            string sqlQuery = string.Format(@"select count(*) from {0}.accountinfo where Name=@Name", SqlHelper.DBAccountName);
            object result = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlQuery, CreateParameter("@Name", AccountName));
            return result != null && result != DBNull.Value ? result.ConvertTypeDefault<int>() : 0;
        }

        /// <summary>
        /// 删除指定帐套数据库关系以及相应的数据库和帐套节点
        /// </summary>
        /// <param name="AccountID">帐套ID</param>
        /// <returns>成功与否</returns>
        public bool DeleteAccountAndDBSAndDataset(int AccountID)
        {
            //返回状态
            bool isSuccess = false;
            //获取该帐套下的数据库实体
            string sqlQueryDB = string.Format("SELECT DBName FROM {0}.accountinfodbs WHERE AccountID={1}", SqlHelper.DBAccountName, AccountID);
            //DataBase实体
            DataTable DBdt = SqlHelper.DataBaseHelper.GetDataTable(sqlQueryDB);
            //SQL语句集合
            List<string> listSQL = new List<string>();
            // Adds one DROP per linked database. With no linked databases the list holds only the
            // two deletes. The order is: databases first, then the link rows, then the account row
            // itself.
            for (int i = 0; i < DBdt.Rows.Count; i++)
            {
                // The name is wrapped in backticks by QuoteIdentifier, for example a database
                // named acc2015 becomes DROP DATABASE IF EXISTS `acc2015`.
                listSQL.Add(string.Format("DROP DATABASE IF EXISTS {0}", QuoteIdentifier(DBdt.Achieve<string>(i, "DBName"))));
            }
            //删除帐套和该帐套下数据库关系
            listSQL.Add(string.Format("delete from {0}.accountinfodbs where AccountID={1}", SqlHelper.DBAccountName, AccountID));
            listSQL.Add(string.Format("delete from {0}.accountinfo where AccountID={1}", SqlHelper.DBAccountName, AccountID));

            // The connection comes from the shared ConnectionManager, is opened only if it is not
            // already open, and is disposed when the using block ends.
            using (ConnectionBase cb = ConnectionManager.Instance.Pop())
            {
                if (cb.State != ConnectionState.Open)
                {
                    cb.Open();
                }
                using (DbTransaction trans = cb.BeginTransaction())
                {
                    try
                    {
                        // The statements run in list order within the transaction, so a failure
                        // stops the loop and skips the remaining statements.
                        foreach (string item in listSQL)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, item);
                        }
                        trans.Commit();
                        // The flag is set only after Commit returns, so the method reports true
                        // only when every statement and the commit succeeded.
                        isSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        // Errors from any statement or from the commit are logged and rolled back,
                        // and the method returns false instead of throwing. The lookup of database
                        // names runs before this try block, so its errors are not caught here.
                        log.Error("删除帐套及数据库数据库关联表出现错误", ex);
                        trans.Rollback();
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 帐户信息服务
        /// </summary>
        /// <returns>帐户信息</returns>
        public System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.Account.ModelAccountInfo> Select()
        {
            // Loads every account row, with no filter or ordering.
            System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.Account.ModelAccountInfo> modelList = new System.Collections.ObjectModel.ObservableCollection<ModelAccountInfo>();
            string sqlSelect = string.Format(@"select * from {0}.accountinfo",SqlHelper.DBAccountName);
            using (System.Data.Common.DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sqlSelect))
            {
                while (dr.Read())
                {
                    // Each reader row becomes one model through the constructor that takes the
                    // reader. An empty table yields an empty collection, not null.
                    modelList.Add(new IxvoLia.Model.Account.ModelAccountInfo(dr));
                }
            }

            return modelList;
        }


        /// <summary>
        /// 查询表 入口查询
        /// </summary>
        /// <param name="currentYear">年份</param>
        /// <returns>帐户信息</returns>
        public ObservableCollection<ModelAccountInfo> QueryVersion(string currentYear)
        {
            ObservableCollection<ModelAccountInfo> modelList = new ObservableCollection<ModelAccountInfo>();
            //获取单位代码和帐套数据库  
            string sql = string.Format(@"select a.* ,adbs.DBName,adbs.Year from {0}.accountinfo a left join {0}.accountinfodbs adbs ON adbs.AccountID=a.AccountID AND adbs.Year=@Year",
                SqlHelper.DBAccountName);
            // The left join keeps accounts that have no database for the given year. For those
            // rows DBName is DBNull, so their Version is never filled.
            DataTable dt01 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, CreateParameter("@Year", currentYear));
            //然后拿到库名，来拼凑出查询版本的语句，将他们放到 实体上
            string dbName = string.Empty;
            string db_Name = string.Empty;
            if (dt01 != null)
            {
                DataTable dt02 = new DataTable();
                dt02 = dt01.Clone();//克隆表
                // dt02 ends up referring to the same table object as dt01. The Version column
                // added next is therefore on dt01 too, and index i addresses the same row in both
                // tables.
                dt02 = dt01;
                dt02.Columns.Add("Version", typeof(string));
                for (int i = 0; i < dt01.Rows.Count; i++)
                {

                    // DBNull converts to an empty string, so rows without a database for the year
                    // fail the check below and skip the version lookup.
                    dbName = dt01.Rows[i]["DBName"].ToString();
                    if (dbName != null && dbName != "")
                    {

                        // Type "1" reads from the region table, matching DQDM. Type "0" reads from
                        // the school table, matching XXDM. In both cases the value compared is
                        // this row's DWDM.
                        if (dt01.Rows[i]["type"].ToString() == "1")
                        {
                            //地区版本查询 DQDM
                            db_Name = "select Ver from " + QuoteIdentifier(dbName) + ".regioninfo where DQDM=@DWDM";
                        }
                        else if (dt01.Rows[i]["type"].ToString() == "0")
                        {
                            //学校版本查询  XXDM
                            db_Name = "select Ver from " + QuoteIdentifier(dbName) + ".schoolinfo where XXDM=@DWDM";
                        }
                        if (db_Name != null && db_Name != "")
                        {
                            DataTable dt03 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, db_Name, CreateParameter("@DWDM", dt01.Rows[i]["DWDM"].ToString()));
                            if (dt03.Rows.Count != 0 && dt03 != null)
                            {
                                // Only the first returned Ver is used. When the lookup returns no
                                // rows, Version stays DBNull.
                                dt02.Rows[i]["Version"] = dt03.Rows[0]["Ver"].ToString();
                            }
                        }
                    }
                }
                //生成List集合
                for (int j = 0; j < dt02.Rows.Count; j++)
                {
                    //获取dt行
                    DataRow row = dt02.Rows[j];
                    //获取集合model
                    modelList.Add(new ModelAccountInfo(row));
                }
                return modelList;
            }
            // Returns null only when the join returned no table, which callers must tell apart
            // from an empty collection.
            return null;
        }

        /// <summary>
        /// 修改帐套名(不要数据库)
        /// </summary>
        /// <returns>成功与否</returns>
        public bool UpdateZTName(string newName,int id)
        {

            string sql = string.Format(@"update {0}.accountinfo set Name=@Name where AccountID={1}",SqlHelper.DBAccountName,id);
            int i = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, CreateParameter("@Name", newName));
            // Returns true when the server reports at least one affected row. An AccountID that
            // does not exist gives false.
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns>参数</returns>
        private static DbParameter CreateParameter(string name, object value)
        {
            // Null becomes an empty string and every other value becomes its ToString text, for
            // example the int 3 is sent as "3".
            return new MySqlParameter(name, value == null ? string.Empty : value.ToString());
        }

        /// <summary>
        /// 引用标识符
        /// </summary>
        /// <param name="name">标识符</param>
        /// <returns>加反引号的标识符</returns>
        private static string QuoteIdentifier(string name)
        {
            // Doubles any backtick inside the name and wraps the result in backticks, for example
            // a`b becomes `a``b`. A null name gives an empty pair of backticks.
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }

    }
}
