/*
 * Wraps a MySql, SQL Server or SQLite connection, chosen at construction, and forwards the
 * DbConnection members to it. Close and Dispose leave the inner connection alone and raise
 * OnConnectionBaseCloseHandler instead. The inner connection reaching Closed raises
 * OnDBConnectionCloseHandler. Release is the only member that closes and disposes the inner
 * connection. Lent and HandedOver record whether the wrapper is out and whether its inner
 * connection was given away.
 */
using System;
using System.Data.Common;


namespace Beldevo.DataAccess
{

    public class ConnectionBase : DbConnection, IDisposable
    {
        /// <summary>
        /// Raised by Close and Dispose in place of closing anything, so the subscriber decides what
        /// happens to the wrapper.
        /// </summary>
        public event Action<ConnectionBase> OnConnectionBaseCloseHandler;
        /// <summary>
        /// Raised whenever the inner connection's state becomes Closed, whoever closed it,
        /// including a close made through a handed-over inner connection.
        /// </summary>
        public event Action<ConnectionBase> OnDBConnectionCloseHandler;

        public int _ConnectionTimeout;

        private DbConnection _InnerConnection;

        /// <summary>
        /// 连接池唯一值
        /// </summary>
        public string GUID { get; private set; }

        /// <summary>
        /// 设置的连接串（内部连接读回的连接串会被改写，如去掉密码）
        /// </summary>
        public string GivenConnectionString { get; private set; }

        /// <summary>
        /// 内部连接
        /// </summary>
        public DbConnection InnerConnection
        {
            get { return _InnerConnection; }
            private set { _InnerConnection = value; }
        }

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
            this.GUID = Guid.NewGuid().ToString();
        }
        #region 连接池构造函数扩展专区
        public IxvoLia.Model.Enums.DataBaseOptions DataBaseOption
        {
            get;
            private set;
        }
        public ConnectionBase(IxvoLia.Model.Enums.DataBaseOptions option)
            : this()
        {
            this.DataBaseOption = option;
            switch (DataBaseOption)
            {
                case IxvoLia.Model.Enums.DataBaseOptions.MySql:
                    InnerConnection = new MySql.Data.MySqlClient.MySqlConnection();
                    break;
                case IxvoLia.Model.Enums.DataBaseOptions.SqlServer:
                    InnerConnection = new System.Data.SqlClient.SqlConnection();
                    break;
                case IxvoLia.Model.Enums.DataBaseOptions.Sqlite:
                    InnerConnection = new System.Data.SQLite.SQLiteConnection();
                    break;
                default:
                    break;
            }
            // Subscribed once per wrapper and removed again in Release; removing a newly made
            // delegate works because delegates compare equal by target and method.
            InnerConnection.StateChange += new System.Data.StateChangeEventHandler(InnerConnection_StateChange);
        }

        /// <summary>
        /// After this InnerConnection is null, so the forwarding members have nothing left to call.
        /// </summary>
        public void Release()
        {
            // Detached before the Close below, so closing the inner connection raises no
            // OnDBConnectionCloseHandler that could hand a disposed wrapper back to the pool.
            InnerConnection.StateChange -= new System.Data.StateChangeEventHandler(InnerConnection_StateChange);

            InnerConnection.Close();
            InnerConnection.Dispose();
            InnerConnection = null;
        }

        /// <summary>
        /// 只留内部连接、不关闭本连接的用法（CloseConnection的DataReader）取内部连接
        /// </summary>
        internal DbConnection HandOverInnerConnection()
        {
            // From here the wrapper goes back when the inner connection closes, through the state
            // event, rather than when the wrapper is closed.
            HandedOver = true;
            return InnerConnection;
        }

        /// <summary>
        /// 状态改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InnerConnection_StateChange(object sender, System.Data.StateChangeEventArgs e)
        {
            if (e.CurrentState == System.Data.ConnectionState.Closed)
            {
                OnDBConnectionCloseHandler.Invoke(this);
            }
        }

        #endregion

        public override int ConnectionTimeout
        {
            get { return _InnerConnection.ConnectionTimeout; }
        }

        public new DbTransaction BeginTransaction()
        {
            return InnerConnection.BeginTransaction();
        }
        public new DbTransaction BeginTransaction(System.Data.IsolationLevel isolationLevel)
        {
            return InnerConnection.BeginTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
        {
            return InnerConnection.BeginTransaction(isolationLevel);
        }


        public override void ChangeDatabase(string databaseName)
        {
            InnerConnection.ChangeDatabase(databaseName);
        }


        /// <summary>
        /// Leaves the inner connection open, so a pooled wrapper is ready for reuse without
        /// reconnecting.
        /// </summary>
        public override void Close()
        {
            OnConnectionBaseCloseHandler.Invoke(this);
        }

        public override string ConnectionString
        {
            get
            {
                return InnerConnection.ConnectionString;
            }
            set
            {
                InnerConnection.ConnectionString = value;
                // Kept exactly as given so the pool owner can compare it against its own current
                // string.
                GivenConnectionString = value;
            }
        }

        protected override DbCommand CreateDbCommand()
        {
            // Commands belong to the inner connection, so a reader run with
            // CommandBehavior.CloseConnection closes the inner connection, not this wrapper.
            return InnerConnection.CreateCommand();
        }

        public override string DataSource
        {
            get { return InnerConnection.DataSource; }
        }

        public override string Database
        {
            get { return InnerConnection.Database; }
        }



        public override void Open()
        {
            InnerConnection.Open();
        }

        public override string ServerVersion
        {
            get { return InnerConnection.ServerVersion; }
        }

        public override System.Data.ConnectionState State
        {
            get { return InnerConnection.State; }
        }

        protected override void OnStateChange(System.Data.StateChangeEventArgs stateChange)
        {
            base.OnStateChange(stateChange);
        }



        #region IDisposable 成员

        /// <summary>
        /// Because the class lists IDisposable again, a using block calls this method, which
        /// returns the wrapper through Close rather than disposing the inner connection.
        /// </summary>
        public new void Dispose()
        {
            this.Close();
        }

        #endregion
    }





}
