/*
 * Keeps one shared set of ConnectionBase wrappers for the configured database type and connection
 * string. Pop reuses an idle wrapper from the pool, reopening it if needed, or builds a new one,
 * and marks it lent. Closing the wrapper, or closing its inner connection after a hand-over,
 * reaches Push, which returns the wrapper to the pool once. allConns records every wrapper this
 * instance created, so Clear can detach and release even those still held by callers. Clear runs
 * whenever the type is set or a non-empty connection string is replaced.
 */
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using IxvoLia.Model.Enums;
using System.Data.OleDb;
using System.Data.SQLite;
using Beldevo.Year_2017_Rep.Common;
using System.Text.RegularExpressions;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    /// <summary>
    /// 连接管理器
    /// </summary>
    public class ConnectionManager
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ConnectionManager));

        /// <summary>
        /// 数据库类型
        /// </summary>
        private DataBaseOptions _DataBaseOption = DataBaseOptions.MySql;

        /// <summary>
        /// 缓存
        /// </summary>
        private ObjectSyncPool<ConnectionBase> pools;

        /// <summary>
        /// 所有创建的连接
        /// </summary>
        private List<ConnectionBase> allConns;

        private ConnectionManager()
        {
            // The pool holds idle wrappers only, while allConns holds every wrapper created here,
            // whether lent or idle.
            pools = new ObjectSyncPool<ConnectionBase>();
            allConns = new List<ConnectionBase>();
        }

        /// <summary>
        /// Created on the first read of Instance and then kept; the constructor is private, so
        /// Instance is the only way to obtain a manager.
        /// </summary>
        private static ConnectionManager _Instance = null;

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

        /// <summary>
        /// 获取当前数据库类型
        /// </summary>
        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            // Every assignment, even of the same value, runs Clear, because existing wrappers were
            // built for the old type.
            private set
            { 
                _DataBaseOption = value;
                Clear();
            }
        }

        private string _ConnectionString;

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            private set
            { 
                // The first assignment finds no earlier string and skips Clear; any later one,
                // even with identical text, drops all wrappers built with the old text.
                if (!string.IsNullOrEmpty(_ConnectionString))
                {
                    Clear();
                }
                _ConnectionString = value;
            }
        }

        /// <summary>
        /// 设置数据种类
        /// </summary>
        public void SetDataBaseOption(DataBaseOptions DataBaseOption)
        {
            this.DataBaseOption = DataBaseOption;
        }

        /// <summary>
        /// 设置数据库连接字符串
        /// </summary>
        public void SetConnectionString(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// 正则匹配database
        /// </summary>
        private static Regex databaseRegex = new Regex(@"database\=[\']?\w+[\']?;", RegexOptions.IgnoreCase);

        /// <summary>
        /// 正则匹配Initial Catalog
        /// </summary>
        private static Regex sqlServerdatabaseRegex = new Regex(@"Initial Catalog\=[\']?\w+[\']?;", RegexOptions.IgnoreCase);
        /// <summary>
        /// 更改当前获取新连接的数据库
        /// </summary>
        /// <param name="databaseName">数据库名称</param>
        public void ChangeDataBase(string databaseName)
        {
            // Each of the two assignments goes through the setter and so runs Clear. Example:
            // "Server=h;Database=old;Pwd=p" becomes "Server=h;Database='new';Pwd=p". Only a key
            // whose name is word characters and which ends in a semicolon matches; otherwise the
            // text is left unchanged. Both patterns are applied whatever the current type.
            ConnectionString = databaseRegex.Replace(ConnectionString, string.Format("Database='{0}';", databaseName));
            ConnectionString = sqlServerdatabaseRegex.Replace(ConnectionString, string.Format("Initial Catalog='{0}';", databaseName));
            SqlHelper.DBDataName = databaseName;
            SqlHelper.DBMainName = databaseName;
        }

        /// <summary>
        /// 更改数据库字符串
        /// </summary>
        public string ChangeDataBase(string connString, string databaseName)
        {
            // Leaves the manager's state alone and rewrites only the key for the current type. A
            // null or empty name, or a type other than MySql and SqlServer, returns the string as
            // given.
            if (string.IsNullOrEmpty(databaseName)) { return connString; }
            if (DataBaseOption == DataBaseOptions.MySql)
            {
                connString = databaseRegex.Replace(connString, string.Format("Database='{0}';", databaseName));
            }
            else if (DataBaseOption == DataBaseOptions.SqlServer)
            {
                connString = sqlServerdatabaseRegex.Replace(connString, string.Format("Initial Catalog='{0}';", databaseName));
            }

            return connString;
        }

        /// <summary>
        /// 获取连接
        /// </summary>
        public ConnectionBase Pop()
        {
            // Pop on the pool yields null when no idle wrapper is left, which the checks below and
            // the loop in Clear rely on.
            ConnectionBase conn = pools.Pop();
            if (conn != null)
            {
                try
                {
                    // An idle wrapper's connection may have closed while it sat in the pool, so it
                    // is reopened before reuse.
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        conn.Open();
                    }
                }
                catch (Exception ex)
                {
                    // A wrapper that cannot open is detached and released instead of being pooled
                    // again, so it is never handed out twice. Execution then falls through to
                    // build a fresh wrapper.
                    conn.OnConnectionBaseCloseHandler -= new Action<ConnectionBase>(conn_OnConnectionBaseCloseHandler);
                    conn.OnDBConnectionCloseHandler -= new Action<ConnectionBase>(conn_OnDBConnectionCloseHandler);
                    conn.Release();
                    if (allConns.Contains(conn))
                    {
                        allConns.Remove(conn);
                    }
                    conn = null;
                    log.Error("缓存Conn无法打开连接，已清除", ex);
                }
            }

            if (conn == null)
            {
                // A new connection takes the current type and text. Its Close returns it to the
                // pool, and so does its inner connection's close once a helper handed that over.
                conn = new ConnectionBase(DataBaseOption);
                conn.ConnectionString = ConnectionString;
                conn.OnConnectionBaseCloseHandler += new Action<ConnectionBase>(conn_OnConnectionBaseCloseHandler);
                conn.OnDBConnectionCloseHandler += new Action<ConnectionBase>(conn_OnDBConnectionCloseHandler);

                if (!allConns.Contains(conn))
                {
                    allConns.Add(conn);
                }
            }
            // Lent lets Push take this wrapper back exactly once; it stays true until that
            // happens.
            conn.Lent = true;
            return conn;
        }

        /// <summary>
        /// 放入池
        /// </summary>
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
                // The flag is cleared so that a later close of the inner connection pushes nothing
                // unless a new hand-over sets it again.
                obj.HandedOver = false;
                Push(obj);
            }
        }

        /// <summary>
        /// 清空所有对象，并注销事件
        /// </summary>
        public void Clear()
        {
            // Works in two passes. The first drains idle wrappers from the pool, closing and
            // releasing each one. The second releases the wrappers left in allConns, which are the
            // ones not in the pool, such as those still lent to callers.
            ConnectionBase conn = null;
            if (this.pools != null && allConns != null)
            {
                while ((conn = pools.Pop()) != null)
                {
                    this.allConns.Remove(conn);
                    if (conn != null)
                    {
                        // Removing with a new delegate works because delegates compare equal on
                        // target and method. Once detached, a wrapper's later Close no longer
                        // returns it to this pool.
                        conn.OnConnectionBaseCloseHandler -= new Action<ConnectionBase>(conn_OnConnectionBaseCloseHandler);
                        conn.OnDBConnectionCloseHandler -= new Action<ConnectionBase>(conn_OnDBConnectionCloseHandler);
                        conn.Close();
                        conn.Release();
                        conn = null;

                    }
                }
            }

            if (allConns != null)
            {
                for (int i = 0; i < allConns.Count; i++)
                {
                    conn = allConns[i];
                    if (conn != null)
                    {
                        conn.OnConnectionBaseCloseHandler -= new Action<ConnectionBase>(conn_OnConnectionBaseCloseHandler);
                        conn.OnDBConnectionCloseHandler -= new Action<ConnectionBase>(conn_OnDBConnectionCloseHandler);
                        conn.Release();
                        conn = null;
                    }
                }
                // After this, Pop starts from an empty pool and builds wrappers with the current
                // type and string.
                allConns.Clear();
            }
        }

        /// <summary>
        /// Sqlive清除池
        /// 【用于解决占用文件锁的问题】
        /// </summary>
        public void SQLiteClearAllPools()
        {
            // Empties the SQLite provider's own connection pool, then forces a collection and
            // waits so that finalizers of unreferenced SQLite objects can run. It blocks the
            // calling thread for one second and does not touch this manager's pool or wrappers.
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            System.Threading.Thread.Sleep(1000);


        }
    }
}
