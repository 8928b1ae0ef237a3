using System;
using System.Data.Common;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using IxvoLia.Model.Enums;
using System.Data.SQLite;

namespace IxvoLia.DataAccess
{
    /// <summary>
    /// Wraps one provider connection so a pool can reuse it. Close only raises
    /// OnConnectionBaseCloseHandler and leaves the inner connection open; Release is the only path
    /// that actually closes and disposes it.
    /// </summary>
    public class ConnectionBase : DbConnection, IDisposable
    {
        /// <summary>
        /// Raised by Close and Dispose. The listener decides what happens to the wrapper, since
        /// nothing here closes the inner connection.
        /// </summary>
        public event Action<ConnectionBase> OnConnectionBaseCloseHandler;
        /// <summary>
        /// Raised when the inner provider connection itself reaches Closed. Calling Close on this
        /// wrapper does not cause that.
        /// </summary>
        public event Action<ConnectionBase> OnDBConnectionCloseHandler;

        #region Field And Properties

        public int _ConnectionTimeout;

        /// <summary>
        /// Guid索引
        /// </summary>
        public string GUID { get; private set; }

        private DbConnection _InnerConnection;
        /// <summary>
        /// 内储Connection
        /// </summary>
        public DbConnection InnerConnection
        {
            get { return _InnerConnection; }
            private set { _InnerConnection = value; }
        }

        /// <summary>
        /// Set by HandOverInnerConnection and cleared when the pool takes the wrapper back: while it
        /// is set, the inner connection's close is what hands the wrapper back, as no caller will
        /// close the wrapper.
        /// </summary>
        internal bool HandedOver;

        /// <summary>
        /// Set by ConnectionManager.Pop and cleared when the pool takes the wrapper back, so a second
        /// Close of one loan does not put it in the pool twice.
        /// </summary>
        internal bool Lent;
        #endregion

        private ConnectionBase()
        {
            // Each instance gets a distinct GUID, so wrappers can be told apart even when their
            // connection strings match.
            GUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 默认数据库操作类型
        /// </summary>
        public DataBaseOptions DataBaseOption { get; private set; }

        /// <summary>
        /// 默认构造方式
        /// </summary>
        /// <param name="option"></param>
        public ConnectionBase(DataBaseOptions option)
            : this()
        {
            DataBaseOption = option;
            // The StateChange subscription after this switch is what turns a provider-side close
            // into OnDBConnectionCloseHandler.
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

            //关键步骤
            InnerConnection.StateChange += InnerConnection_StateChange;
        }

        /// <summary>
        /// Returns a bare provider connection with no pooling events attached, or null for an
        /// option not listed.
        /// </summary>
        public static DbConnection CreateConnection(DataBaseOptions option)
        {
            DbConnection conn = null;
            switch (option)
            {
                case DataBaseOptions.MySql:
                    conn = new MySqlConnection();
                    break;
                case DataBaseOptions.SqlServer:
                    conn = new SqlConnection();
                    break;
                case DataBaseOptions.Sqlite:
                    conn = new SQLiteConnection();
                    break;
                default:
                    break;
            }
            return conn;
        }

        /// <summary>
        /// 彻底释放
        /// </summary>
        public void Release()
        {
            // Unsubscribe before closing, so this final close does not raise
            // OnDBConnectionCloseHandler and hand the wrapper back to a pool. Afterwards
            // InnerConnection is null, and every member that forwards to it throws
            // NullReferenceException.
            InnerConnection.StateChange -= InnerConnection_StateChange;
            InnerConnection.Close();
            InnerConnection.Dispose();
            InnerConnection = null;
        }

        /// <summary>
        /// For a helper that keeps only the inner connection and never closes this wrapper: a reader
        /// opened with CloseConnection, or a bulk copy that closes the connection when done.
        /// </summary>
        internal DbConnection HandOverInnerConnection()
        {
            HandedOver = true;
            return InnerConnection;
        }

        private void InnerConnection_StateChange(object sender, StateChangeEventArgs e)
        {
            // Only an open connection that closes (a reader with CloseConnection, or the server
            // dropping it) is reported: an Open that fails also ends Closed, and its caller's
            // Dispose hands it back already.
            if (e.CurrentState == ConnectionState.Closed && e.OriginalState == ConnectionState.Open)
            {
                if (OnDBConnectionCloseHandler != null)
                {
                    OnDBConnectionCloseHandler(this);
                }
            }
        }

        //
        // 摘要:
        //     获取在尝试建立连接时终止尝试并生成错误之前所等待的时间。
        //
        // 返回结果:
        //     在尝试建立连接时终止尝试并生成错误之前所等待的时间。
        public override int ConnectionTimeout
        {
            get
            {
                return _InnerConnection.ConnectionTimeout;
            }
        }

        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，以默认的隔离级别开始数据库事务。
        //
        // 返回结果:
        //     表示新事务的对象。
        public DbTransaction BeginTransaction()
        {
            // The transaction belongs to the inner connection, so its Connection property returns
            // the provider object, not this wrapper.
            return InnerConnection.BeginTransaction();
        }

        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，以指定的 System.Data.IsolationLevel 值开始数据库事务。
        //
        // 参数:
        //   isolationLevel:
        //     事务的 System.Data.IsolationLevel。
        //
        // 返回结果:
        //     表示新事务的对象。
        public DbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return InnerConnection.BeginTransaction(isolationLevel);
        }

        //
        // 摘要:
        //     启动包含 provider 实现的隔离级别的数据库事务。
        //
        // 参数:
        //   isolationLevel:
        //     指定的隔离级别。
        //
        // 返回结果:
        //     表示新事务的对象。
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return InnerConnection.BeginTransaction(isolationLevel);
        }

        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，更改当前数据库连接的数据库。
        //
        // 参数:
        //   databaseName:
        //     供当前连接使用的数据库的名称。
        public override void ChangeDatabase(string databaseName)
        {
            InnerConnection.ChangeDatabase(databaseName);
        }

        //
        // 摘要:
        //     在进行公开调用的派生类中被重写时，关闭与数据库的连接。
        public override void Close()
        {
            // Does not close the inner connection. With no listener attached, this call does
            // nothing.
            if (OnConnectionBaseCloseHandler != null)
            {
                OnConnectionBaseCloseHandler(this);
            }
        }
        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，获取或设置用于打开 SQL Server 数据库的字符串。
        //
        // 返回结果:
        //     用于连接到 System.Data.Common.DbConnection 的类似 OLE DB 连接字符串的连接字符串。默认值是空字符串。
        //
        // 异常:
        //   System.InvalidOperationException:
        //     无法设置 System.Data.Common.DbConnection.ConnectionString 属性。当前状态为打开状态。
        //
        //   System.ArgumentException:
        //     提供的连接字符串包含无效的属性组合。例如，同时设置了“集成安全性 = true”和“用户 ID”。或者，未根据 ODBC 或 OLE DB 规定的格式设置连接字符串。
        public override string ConnectionString
        {
            get
            {
                return InnerConnection.ConnectionString;
            }
            set
            {
                InnerConnection.ConnectionString = value;
            }
        }

        //
        // 摘要:
        //     在派生类中被重写时，创建并返回一个与该连接关联的 System.Data.Common.DbCommand 对象。
        //
        // 返回结果:
        //     表示命令并且与该连接关联的对象。
        protected override DbCommand CreateDbCommand()
        {
            // Commands are bound to the inner connection, so DbCommand.Connection is the provider
            // object rather than this wrapper.
            return InnerConnection.CreateCommand();
        }
        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，获取要连接到的 DB 服务器的名称。
        //
        // 返回结果:
        //     要连接到的 DB 服务器的名称。默认值是空字符串。
        public override string DataSource
        {
            get
            {
                return InnerConnection.DataSource;
            }
        }

        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，获取当前数据库或打开连接后要使用的数据库的名称。
        //
        // 返回结果:
        //     连接的当前数据库的名称。默认值是空字符串。
        public override string Database
        {
            get
            {
                return InnerConnection.Database;
            }
        }

        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，打开与数据库的连接，此连接使用在 System.Data.Common.DbConnection.ConnectionString
        //     属性中指定的设置。
        //
        // 异常:
        //   System.Data.SqlClient.SqlException:
        //     “查找与指定名称匹配的行时发生了一般性网络错误”或“打开与服务器的连接时，在预登录握手期间发生了与 SSL 加密有关的错误”。
        //
        //   System.Data.Common.DbException:
        //     一般性错误。
        public override void Open()
        {
            InnerConnection.Open();
        }
        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，获取该类的服务器版本。
        //
        // 返回结果:
        //     连接的 DB 服务器的版本。默认值是空字符串。
        //
        // 异常:
        //   System.InvalidOperationException:
        //     连接处于 System.Data.Common.DbConnection.ConnectionState.Closed 的状态。
        public override string ServerVersion
        {
            get
            {
                return InnerConnection.ServerVersion;
            }
        }
        //
        // 摘要:
        //     在进行公开调用的派生类中重写时，获取 System.Data.Common.DbConnection 的当前状态。
        //
        // 返回结果:
        //     表示 System.Data.ConnectionState 值之一的组合值。此属性的默认值为Closed。
        public override ConnectionState State
        {
            get
            {
                return InnerConnection.State;
            }
        }

        //
        // 摘要:
        //     触发 System.Data.Common.DbConnection.StateChange 事件。
        //
        // 参数:
        //   stateChange:
        //     System.Data.StateChangeEventArgs，它包含事件数据。
        protected override void OnStateChange(StateChangeEventArgs stateChange)
        {
            // Nothing in this class calls this, so the wrapper's own StateChange event is not
            // raised for inner state changes. Those surface only through
            // OnDBConnectionCloseHandler.
            base.OnStateChange(stateChange);

        }

        /// <summary>
        /// Because the class re-lists IDisposable, a using block calls this method instead of
        /// Component.Dispose. Disposing therefore only raises the close event and keeps the inner
        /// connection open.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }
    }
}
