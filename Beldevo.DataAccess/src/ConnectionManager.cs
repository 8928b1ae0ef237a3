/*
 * Keeps one process-wide pool of ConnectionBase wrappers for the current database option and
 * connection string. Pop reuses a pooled wrapper, reopening it if needed, or builds a new one and
 * subscribes to its two close events. Both events lead to Push, which accepts a wrapper once per
 * Pop and pools it only while its connection string still matches. Changing the option always
 * empties the pool, and so does replacing a connection string that was already set.
 */
using IxvoLia.Unity;
using log4net;
using System;
using System.Data;
using System.Text.RegularExpressions;
using IxvoLia.Model.Enums;


namespace Beldevo.DataAccess
{
    public class ConnectionManager
    {
        ILog log = LogManager.GetLogger(typeof(ConnectionManager));
        /// <summary>
        /// Holds idle wrappers only; a null from its Pop means it is empty.
        /// </summary>
        ObjectSyncPool<ConnectionBase> pools;

        #region 单例
        private static ConnectionManager _Instance;
        private ConnectionManager()
        {
            this.pools = new ObjectSyncPool<ConnectionBase>();
        }
        public static ConnectionManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ConnectionManager();
                }
                return _Instance;
            }
        }
        #endregion

        private DataBaseOptions _DataBaseOption = DataBaseOptions.MySql;

        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set
            {
                _DataBaseOption = value;
                // Every option change drains the pool, since idle wrappers hold inner connections
                // of the previous provider.
                this.Clear();
            }
        }
        private string _ConnectionString;
        public string ConnectionString
        {
            get { return _ConnectionString; }
            private set
            {
                // Clearing is skipped on the first assignment, when no earlier string was set.
                if (!string.IsNullOrEmpty(_ConnectionString))
                {
                    this.Clear();
                }
                _ConnectionString = value;
            }
        }
        public void SetDataBaseOption(DataBaseOptions DataBaseOption)
        {
            this.DataBaseOption = DataBaseOption;
        }
        public void SetConnectionString(string connectionString)
        {
            this.ConnectionString = connectionString;
        }
        static Regex databaseRegex = new Regex(@"database\=[\']?\w+[\']?;", RegexOptions.IgnoreCase);
        static Regex sqlServerdatabaseRegex = new Regex(@"Initial Catalog\=[\']?\w+[\']?;", RegexOptions.IgnoreCase);
        /// <summary>
        /// 切换数据库(有缓存的关闭已缓存的连接)
        /// </summary>
        /// <param name="databaseName"></param>
        public void ChangeDataBase(string databaseName)
        {
            // Example: "Server=h;Database=exam1;Uid=u;" becomes
            // "Server=h;Database='exam2';Uid=u;". The pattern needs a trailing semicolon and a
            // name of word characters; otherwise the string passes unchanged. Each of the two
            // assignments runs the setter, which clears the pool.
            this.ConnectionString = databaseRegex.Replace(this.ConnectionString, string.Format("Database='{0}';", databaseName));
            // Runs for every option; a string without an Initial Catalog clause passes through
            // unchanged.
            this.ConnectionString = sqlServerdatabaseRegex.Replace(this.ConnectionString, string.Format("Initial Catalog='{0}';", databaseName));
            SqlHelper.DBDataName = databaseName;
            SqlHelper.DBMainName = databaseName;
        }
        public ConnectionBase Pop()
        {
            ConnectionBase conn = pools.Pop();
            if (conn != null)
            {
                try
                {
                    // A pooled wrapper can hold a closed inner connection, for instance after a
                    // handed-over reader closed it.
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                }
                catch (Exception ex)
                {
                    // Detached before Release so the discarded wrapper can no longer reach Push; a
                    // fresh one is built below.
                    conn.OnConnectionBaseCloseHandler -= conn_OnConnectionBaseCloseHandler;
                    conn.OnDBConnectionCloseHandler -= conn_OnDBConnectionCloseHandler;
                    conn.Release();
                    conn = null;

                    log.Error("缓存Conn无法打开连接，已清除", ex);
                }

            }
            if (conn == null)
            {
                // A new wrapper is returned unopened, while a pooled one comes back open.
                conn = new ConnectionBase(DataBaseOption);
                conn.ConnectionString = ConnectionString;
                conn.OnConnectionBaseCloseHandler += conn_OnConnectionBaseCloseHandler;
                conn.OnDBConnectionCloseHandler += conn_OnDBConnectionCloseHandler;
            }
            // Set on both paths so the first Push after this Pop is accepted.
            conn.Lent = true;
            return conn;
        }

        internal void Push(ConnectionBase conn)
        {
            // Once per Pop: a caller that closes the connection (in a catch) and then disposes it
            // (at the end of its using block) hands it back once.
            if (!conn.Lent)
            {
                return;
            }
            conn.Lent = false;
            // A wrapper lent before the string changed, for example by ChangeDataBase, no longer
            // matches and is released instead of pooled.
            if (conn.GivenConnectionString != this.ConnectionString)
            {
                conn.OnConnectionBaseCloseHandler -= conn_OnConnectionBaseCloseHandler;
                conn.OnDBConnectionCloseHandler -= conn_OnDBConnectionCloseHandler;
                conn.Release();
                return;
            }
            this.pools.Push(conn);
        }
        private void conn_OnConnectionBaseCloseHandler(ConnectionBase obj)
        {
            Push(obj);
        }
        private void conn_OnDBConnectionCloseHandler(ConnectionBase obj)
        {
            // Only a wrapper handed over with its inner connection goes back when that connection
            // closes; one whose connection closed (the server dropped it, an Open failed) while a
            // caller holds it goes back at the caller's Close, and an idle one is in the pool already.
            if (obj.HandedOver)
            {
                obj.HandedOver = false;
                Push(obj);
            }
        }
        public void Clear()
        {
            ConnectionBase conn = null;
            // Drains only idle wrappers; lent ones are handled by Push when they come back.
            while ((conn = pools.Pop()) != null)
            {
                conn.OnConnectionBaseCloseHandler -= conn_OnConnectionBaseCloseHandler;
                conn.OnDBConnectionCloseHandler -= conn_OnDBConnectionCloseHandler;
                conn.Release();
            }
        }
    }



}
