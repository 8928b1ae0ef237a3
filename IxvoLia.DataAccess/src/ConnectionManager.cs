/*
 * Keeps one shared pool of ConnectionBase wrappers for the current provider and connection string.
 * Pop reuses an idle wrapper, reopening it if needed, or builds a new one subscribed to both of
 * its close events. A wrapper's Close or Dispose, or the close of a handed-over inner connection,
 * calls Push, and the Lent flag makes that count once per loan. Changing the provider or replacing
 * a non-empty connection string calls Clear, which releases every wrapper ever built, whether idle
 * or on loan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using IxvoLia.Model.Enums;
using System.Data.SqlClient;
using System.Data.SQLite;
using log4net;
using IxvoLia.Unity;
using System.Text.RegularExpressions;

namespace IxvoLia.DataAccess
{
    /// <summary>
    /// 连接管理器
    /// </summary>
    public class ConnectionManager
    {
        private ILog log = LogManager.GetLogger(typeof(ConnectionManager));

        /// <summary>
        /// Holds only idle wrappers, while allConns holds every wrapper built and not yet released,
        /// including those on loan, so Clear can reach them all.
        /// </summary>
        ObjectSyncPool<ConnectionBase> pools;

        List<ConnectionBase> allConns;

        private ConnectionManager()
        {
            pools = new ObjectSyncPool<ConnectionBase>();
            allConns = new List<ConnectionBase>();
        }

        private static ConnectionManager _Instance;
        public static ConnectionManager Instance
        {
            get
            {
                // The instance is built on first access and kept for the life of the process.
                if (_Instance == null)
                {
                    _Instance = new ConnectionManager();
                }

                return _Instance;
            }
        }

        private DataBaseOptions _DataBaseOption = DataBaseOptions.MySql;
        /// <summary>
        /// 默认数据库操作类型
        /// </summary>
        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set
            {
                // Wrappers were built for the old provider's connection type, so all of them are
                // released once the new option is stored.
                _DataBaseOption = value;
                Clear();
            }
        }

        private string _ConnectionString;
        /// <summary>
        /// 默认连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            private set {
                // The first assignment, or one made while the string is null or empty, skips
                // Clear; any later one releases every wrapper, since each keeps the string it was
                // built with.
                if (!string.IsNullOrEmpty(_ConnectionString))
                {
                    Clear();                
                }
                _ConnectionString = value;
            }
        }

        #region public Method
        public void SetDataBaseOption(DataBaseOptions DataBaseOption)
        {
            this.DataBaseOption = DataBaseOption;
        }

        public void SetConnectionString(string connectionString)
        {
            this.ConnectionString = connectionString;
            // Only the password value is masked: "Server=a;Pwd=abc;Port=1" is logged as
            // "Server=a;Pwd=******;Port=1".
            log.Debug(string.IsNullOrEmpty(this.ConnectionString) ? this.ConnectionString : passwordRegex.Replace(this.ConnectionString, "$1=******;"));
        }

        /// <summary>
        /// 修改实例的数据名称
        /// </summary>
        /// <param name="databaseName"></param>
        public void ChangeDataBase(string databaseName)
        {           
            // Both patterns run whatever the provider, and each rewrites only its own key, so
            // "Server=a;Database=old;" becomes "Server=a;Database='new';". Each assignment goes
            // through the setter, so Clear runs twice here.
            this.ConnectionString = databaseRegex.Replace(this.ConnectionString, String.Format("Database='{0}';", databaseName));
            this.ConnectionString = sqlServerdatabaseRegex.Replace(this.ConnectionString, String.Format("Initial Catalog='{0}';", databaseName));
            SqlHelper.DBDataName = databaseName;
            SqlHelper.DBMainName = databaseName;
        }

        /// <summary>
        /// 修改实例的数据名称
        /// </summary>
        /// <param name="databaseName"></param>
        public string ChangeDataBase(string connString, string databaseName)
        {
            // An empty name, or any provider other than MySql and SqlServer, returns the string
            // unchanged, and this overload never touches the manager's own string.
            if (String.IsNullOrEmpty(databaseName))
            {
                return connString;
            }
            if (this.DataBaseOption == DataBaseOptions.MySql)
            {
                connString = databaseRegex.Replace(connString, String.Format("Database='{0}';", databaseName));
            }
            else if (this.DataBaseOption == DataBaseOptions.SqlServer)
            {
                connString = sqlServerdatabaseRegex.Replace(connString, String.Format("Initial Catalog='{0}';", databaseName));
            }
            return connString;
        }
        #endregion

        /// <summary>
        /// 从连接池取出一个Connection对象
        /// </summary>
        /// <returns></returns>
        public ConnectionBase Pop()
        {
            // A null result means no idle wrapper is waiting; Clear's loop depends on the same
            // null.
            ConnectionBase conn = pools.Pop();
            if (conn != null)
            {
                try
                {
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                }
                catch (Exception ex)
                {
                    //如果打开报错，则重新创建
                    conn.OnConnectionBaseCloseHandler -= conn_OnConnectionBaseCloseHandler;
                    conn.OnDBConnectionCloseHandler -= conn_OnDBConnectionCloseHandler;
                    // A wrapper that cannot reopen is released and forgotten, leaving conn null so
                    // a fresh one is built below.
                    conn.Release();

                    if (allConns.Contains(conn))
                    {
                        allConns.Remove(conn);
                    }

                    conn = null;

                    log.Error("缓存Conn无法打开连接，已清除", ex);
                }
            }

            //新建连接
            if (conn == null)
            {
                // A new wrapper takes the option and string current at this moment, and the
                // handlers make its Close route back to Push.
                conn = new ConnectionBase(this.DataBaseOption);
                conn.ConnectionString = this.ConnectionString;
                conn.OnConnectionBaseCloseHandler += conn_OnConnectionBaseCloseHandler; ;
                conn.OnDBConnectionCloseHandler += conn_OnDBConnectionCloseHandler;
                if (!allConns.Contains(conn))
                {
                    allConns.Add(conn);
                }
            }

            // Push ignores any wrapper without this flag, so a wrapper only goes back into the
            // pool once per loan.
            conn.Lent = true;
            return conn;
        }

        /// <summary>
        /// 归还Connection到连接池
        /// </summary>
        /// <param name="conn"></param>
        internal void Push(ConnectionBase conn)
        {
            // Once per Pop: a caller that closes the connection (in a catch) and then disposes it
            // (at the end of its using block) hands it back once.
            if (!conn.Lent)
            {
                return;
            }
            conn.Lent = false;
            pools.Push(conn);
        }

        void conn_OnConnectionBaseCloseHandler(ConnectionBase obj)
        {
            // Reached through the wrapper's Close, which Dispose also calls.
            Push(obj);
        }

        void conn_OnDBConnectionCloseHandler(ConnectionBase obj)
        {
            // Only a wrapper handed over with its inner connection goes back when that connection
            // closes; one whose connection the server or provider closed while a caller holds it
            // goes back at the caller's Close.
            if (obj.HandedOver)
            {
                obj.HandedOver = false;
                Push(obj);
            }
        }

        /// <summary>
        /// 释放所有连接
        /// </summary>
        public void Clear()
        {
            ConnectionBase conn = null;
            // Idle wrappers are released first; the loop below then releases those still on loan,
            // whose handlers are removed so a later Close by the holder no longer puts them in the
            // pool.
            while ((conn = pools.Pop()) != null)
            {
                conn.OnConnectionBaseCloseHandler -= conn_OnConnectionBaseCloseHandler;
                conn.OnDBConnectionCloseHandler -= conn_OnDBConnectionCloseHandler;
                conn.Release();
                allConns.Remove(conn);
            }

            for (int i = 0; i < allConns.Count; i++)
            {
                conn = allConns[i];
                conn.OnConnectionBaseCloseHandler -= conn_OnConnectionBaseCloseHandler;
                conn.OnDBConnectionCloseHandler -= conn_OnDBConnectionCloseHandler;
                conn.Release();
                conn = null;
            }

            allConns.Clear();
        }

        /// <summary>
        /// Only a value of word characters followed by a semicolon matches, so a database key at
        /// the end of the string with no trailing semicolon is left as it is.
        /// </summary>
        private static Regex databaseRegex = new Regex(@"database\=[\']?\w+[\']?;", RegexOptions.IgnoreCase);
        private static Regex sqlServerdatabaseRegex = new Regex(@"Initial Catalog\=[\']?\w+[\']?;", RegexOptions.IgnoreCase);
        private static Regex passwordRegex = new Regex(@"(password|pwd)\s*=[^;]*;?", RegexOptions.IgnoreCase);
    }
}
