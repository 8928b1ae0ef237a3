/*
 * Wraps a MySQL, SQL Server or SQLite connection chosen by the option and forwards opening,
 * commands, transactions and properties to that inner connection. Close and Dispose leave the
 * inner connection open and only raise OnConnectionBaseCloseHandler, which ConnectionManager uses
 * to push the wrapper back into its pool. When the inner connection reaches Closed,
 * OnDBConnectionCloseHandler fires, and the manager pushes the wrapper back only if
 * HandOverInnerConnection set HandedOver. Release is what really closes and disposes the inner
 * connection.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    /// <summary>
    /// 数据库链接基类
    /// </summary>
    public class ConnectionBase : DbConnection, IDisposable
    {
        public int _ConnectionTimeout;

        private DbConnection _InnerConnection;

        /// <summary>
        /// 数据库连接关闭代理
        /// </summary>
        public event Action<ConnectionBase> OnConnectionBaseCloseHandler;

        /// <summary>
        /// 数据库关闭代理
        /// </summary>
        public event Action<ConnectionBase> OnDBConnectionCloseHandler;
        /// <summary>
        /// 数据库连接guid
        /// </summary>
        public string GUID { get; private set; }
        /// <summary>
        /// 数据库内部连接
        /// </summary>
        public DbConnection InnerConnection { get => _InnerConnection; private set => _InnerConnection = value; }
        /// <summary>
        /// 由HandOverInnerConnection置位，连接池收回时清除：置位时由内部连接关闭交回连接池（没有调用者会关闭本连接）
        /// </summary>
        internal bool HandedOver;
        /// <summary>
        /// 由ConnectionManager.Pop置位，连接池收回时清除：同一次取出的连接关闭两次也只放回连接池一次
        /// </summary>
        internal bool Lent;

        private ConnectionBase()
        {
            // Each wrapper gets its own GUID once, at construction. Reuse from the pool keeps the
            // same value.
            GUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 数据库连接类型
        /// </summary>
        public IxvoLia.Model.Enums.DataBaseOptions DataBaseOption { get; private set; }

        /// <summary>
        /// 初始化链接
        /// </summary>
        /// <param name="option">数据库连接类型</param>
        public ConnectionBase(IxvoLia.Model.Enums.DataBaseOptions option) : this()
        {
            DataBaseOption = option;
            switch (DataBaseOption)
            {
                case DataBaseOptions.MySql:
                    InnerConnection = new MySqlConnection();
                    break;
                case DataBaseOptions.SqlServer:
                    InnerConnection = new SqlConnection();
                    break;
                case DataBaseOptions.Sqlite:
                    InnerConnection = new SQLiteConnection();
                    break;
                default:
                    break;
            }
            // This subscription carries the inner connection's close to
            // OnDBConnectionCloseHandler, and through it to the pool.
            InnerConnection.StateChange += InnerConnection_StateChange;
        }

        /// <summary>
        /// 根据数据库类型创建链楼
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public static DbConnection CreateConnection(IxvoLia.Model.Enums.DataBaseOptions option)
        {
            // Returns a bare provider connection with no wrapper, no events and no pooling. It
            // returns null for any option other than the three listed.
            DbConnection _connection = null;
            switch (option)
            {
                case DataBaseOptions.MySql:
                    _connection = new MySqlConnection();
                    break;
                case DataBaseOptions.SqlServer:
                    _connection = new SqlConnection();
                    break;
                case DataBaseOptions.Sqlite:
                    _connection = new SQLiteConnection();
                    break;
                default:
                    _connection = null;
                    break;
            }
            return _connection;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Release()
        {
            if (InnerConnection != null)
            {
                // The handler is removed before Close so that this close does not raise
                // OnDBConnectionCloseHandler and push a wrapper that is being discarded back into
                // the pool. Afterwards InnerConnection is null, so every forwarding member throws
                // if used.
                InnerConnection.StateChange -= InnerConnection_StateChange;
                InnerConnection.Close();
                InnerConnection.Dispose();
                InnerConnection = null;
            }
        }

        /// <summary>
        /// 只留内部连接、不关闭本连接的用法（CloseConnection的DataReader、关闭连接的批量写入）取内部连接
        /// </summary>
        internal DbConnection HandOverInnerConnection()
        {
            // The caller keeps the inner connection. When that connection closes later, for
            // example through a CloseConnection reader, the manager sees HandedOver and returns
            // this wrapper to the pool.
            HandedOver = true;
            return InnerConnection;
        }

        private void InnerConnection_StateChange(object sender, StateChangeEventArgs e)
        {
            // This fires on every change to Closed, including a drop by the server. The manager
            // acts on it only for a handed-over wrapper.
            if (e.CurrentState == ConnectionState.Closed && OnDBConnectionCloseHandler != null)
            {
                OnDBConnectionCloseHandler(this);
            }
        }

        /// <summary>
        /// This reads the inner connection's timeout, not the public _ConnectionTimeout field.
        /// </summary>
        public override int ConnectionTimeout => _InnerConnection.ConnectionTimeout;

        public DbTransaction BeginTransaction()
        {
            return InnerConnection.BeginTransaction();
        }

        public DbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return InnerConnection.BeginTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return InnerConnection.BeginTransaction(isolationLevel);
        }

        public override void ChangeDatabase(string databaseName)
        {
            InnerConnection.ChangeDatabase(databaseName);
        }

        /// <summary>
        /// With no subscriber, for example a wrapper built outside ConnectionManager, Close does
        /// nothing at all. The inner connection stays open either way, so a pooled wrapper is
        /// reused without reconnecting.
        /// </summary>
        public override void Close()
        {
            if (OnConnectionBaseCloseHandler != null)
            {
                OnConnectionBaseCloseHandler(this);
            }
        }

        public override string ConnectionString { get => InnerConnection.ConnectionString; set => InnerConnection.ConnectionString = value; }

        protected override DbCommand CreateDbCommand()
        {
            return InnerConnection.CreateCommand();
        }

        public override string DataSource => InnerConnection.DataSource;

        public override string Database => InnerConnection.Database;

        public override void Open()
        {
            InnerConnection.Open();
        }

        public override string ServerVersion => InnerConnection.ServerVersion;

        /// <summary>
        /// Because State comes from the inner connection, a wrapper still reports Open after Close.
        /// Pop relies on this and reopens only connections that are really closed.
        /// </summary>
        public override ConnectionState State => InnerConnection.State;

        protected override void OnStateChange(StateChangeEventArgs stateChange)
        {
            base.OnStateChange(stateChange);
        }

        /// <summary>
        /// Because the class re-declares IDisposable, a using block calls this method rather than
        /// Component.Dispose. Leaving a using block therefore returns the wrapper to the pool
        /// instead of disposing the inner connection.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
