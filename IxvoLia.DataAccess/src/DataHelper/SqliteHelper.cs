/*
 * Runs SQL against SQLite through ADO.NET commands and returns affected-row counts, readers, data
 * sets or scalars. Most operations come in two forms: one takes a DbConnection the caller owns,
 * and the other borrows a ConnectionBase from Manager and delegates to the first form. All
 * commands go through PrepareCommand, which opens the connection and attaches the text, timeout,
 * transaction and parameters. Batches run in one transaction through RunTransaction, which both
 * transaction methods and the DataTable writer use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace IxvoLia.DataAccess.DataHelper
{
    /// <summary>
    /// SQLite implementation of IDataBaseHelper, with the connection rules of the MySQL helper:
    /// overloads without a connection take one from Manager and give it back when done.
    /// </summary>
    public class SqliteHelper : IDataBaseHelper
    {
        /// <summary>
        /// Only RunTransaction writes to this logger, recording the exception that made a batch
        /// roll back.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(SqliteHelper));

        /// <summary>
        /// Must be set before any overload that takes no connection or transaction is called, or
        /// those overloads throw NullReferenceException when they dereference it.
        /// </summary>
        public ConnectionManager Manager { get; set; }

        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Disposing the ConnectionBase when the using block ends hands it back, even if the
            // statement throws.
            using (ConnectionBase connection = Manager.Pop())
            {
                return ExecuteNonQuery(connection.InnerConnection, cmdType, cmdText, commandParameters);
            }
        }

        public int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            // Clearing detaches the caller's DbParameter objects from this command so the same
            // instances can be added to another command.
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// The connection comes from the transaction, so Manager is not used and committing or
        /// rolling back is left to the caller.
        /// </summary>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        public int ExecuteNonQuery(string cmdText)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText);
        }

        /// <summary>
        /// The reader closes the connection when it is closed (CommandBehavior.CloseConnection).
        /// </summary>
        public DbDataReader ExecuteReader(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Any failure while preparing or executing closes the connection before rethrowing,
            // because no reader exists to close it later.
            try
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                SQLiteDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch (Exception)
            {
                conn.Close();
                throw;
            }
        }

        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // This is not in a using block, unlike the other borrowing overloads, because the
            // inner connection must stay open until the caller closes the returned reader.
            ConnectionBase connection = Manager.Pop();
            return ExecuteReader(connection.HandOverInnerConnection(), cmdType, cmdText, commandParameters);
        }

        public DbDataReader ExecuteReader(string cmdText)
        {
            return ExecuteReader(CommandType.Text, cmdText);
        }

        public DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DataSet ds = GetDataSet(cmdType, cmdText, commandParameters);
            // A query that yields no result set gives null rather than an empty table, so callers
            // must check for null.
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        public DataTable GetDataTable(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DataSet ds = GetDataSet(conn, cmdType, cmdText, commandParameters);
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        public DataTable GetDataTable(string cmdText)
        {
            return GetDataTable(CommandType.Text, cmdText);
        }

        public DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (ConnectionBase connection = Manager.Pop())
            {
                return GetDataSet(connection.InnerConnection, cmdType, cmdText, commandParameters);
            }
        }

        public DataSet GetDataSet(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            // The adapter reuses the connection that PrepareCommand already opened, and Fill
            // leaves an already-open connection open.
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            cmd.Parameters.Clear();
            return ds;
        }

        public DataSet GetDataSet(string cmdText)
        {
            return GetDataSet(CommandType.Text, cmdText);
        }

        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (ConnectionBase connection = Manager.Pop())
            {
                return ExecuteScalar(connection.InnerConnection, cmdType, cmdText, commandParameters);
            }
        }

        public object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        public object ExecuteScalar(string cmdText)
        {
            return ExecuteScalar(CommandType.Text, cmdText);
        }

        /// <summary>
        /// SQLite gives integers as Int64: the value is converted to T; no row gives default(T).
        /// </summary>
        public T ExecuteScalar<T>(string cmdText)
        {
            object val = ExecuteScalar(cmdText);
            // Both a missing row (null) and a NULL column (DBNull) map to default(T).
            if (val == null || val == DBNull.Value)
            {
                return default(T);
            }
            // For example, SELECT COUNT(*) gives Int64 4, and ExecuteScalar<int> turns it into int
            // 4.
            return (T)Convert.ChangeType(val, typeof(T));
        }

        /// <summary>
        /// All statements in one transaction: any failure rolls them all back and gives false.
        /// </summary>
        public bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            return RunTransaction(cmdTextes, commandParameterses, false);
        }

        /// <summary>
        /// As ExecuteTransaction, and every statement must change at least one row, else all are rolled back.
        /// </summary>
        public bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            return RunTransaction(cmdTextes, commandParameterses, true);
        }

        /// <summary>
        /// SQLite has no bulk loader: the rows are written as INSERT statements in one transaction.
        /// </summary>
        public void WriteDataBySqlBulkCopy(DataTable dt, string tableName, DbConnection dbCon = null, bool closedbCon = true, string fieldTerminator = ",")
        {
            List<string> sqls = new List<string>();
            // Each row becomes a single INSERT statement. An empty table produces no statements,
            // and the empty transaction commits without throwing.
            foreach (DataRow row in dt.Rows)
            {
                sqls.Add(SqlHelper.DataRowToInsertSql(row, tableName));
            }
            // No parameter list is passed, so every INSERT runs as plain text with its values
            // inside the statement.
            if (!ExecuteTransaction(sqls, null))
            {
                throw new Exception(string.Format("写入{0}失败", tableName));
            }
        }

        public DbParameter CreateParameter(string name, object value)
        {
            return new SQLiteParameter(name, value);
        }

        /// <summary>
        /// The file form hands a CSV file to MySQL's bulk loader; SQLite has none.
        /// </summary>
        public bool WriteDataBySqlBulkCopy(string filePath, string fieldTerminator = ",")
        {
            // This overload always throws, whatever path is given.
            throw new NotSupportedException("SQLite has no bulk loader for " + filePath);
        }

        private bool RunTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses, bool eachSuccess)
        {
            // Parameters are used only when both lists have the same length. For example, three
            // statements with two parameter arrays all run without parameters.
            bool hasparam = commandParameterses != null && cmdTextes.Count == commandParameterses.Count;
            using (ConnectionBase connection = Manager.Pop())
            {
                // The connection must be open before BeginTransaction can start a transaction on
                // it.
                if (connection.State != ConnectionState.Open) connection.Open();
                DbTransaction trans = connection.BeginTransaction();
                try
                {
                    int done = 0;
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        // done counts statements that changed at least one row. For example, with
                        // three statements where the second updates zero rows, done ends at 2.
                        done += ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], hasparam ? commandParameterses[i] : null) > 0 ? 1 : 0;
                    }
                    // Only the each-success mode checks the count. In the example above it rolls
                    // back and returns false, while plain ExecuteTransaction commits all three.
                    if (eachSuccess && done != cmdTextes.Count)
                    {
                        trans.Rollback();
                        return false;
                    }
                    trans.Commit();
                    return true;
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    log.Error("ExecuteTransaction", e);
                    return false;
                }
            }
        }

        private void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {
            // An already-open connection is reused as it is. A closed one is opened here and stays
            // open after the command runs.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // Every command gets the timeout held in CommentData.CommandTimeout, with no per-call
            // override.
            cmd.CommandTimeout = CommentData.CommandTimeout;
            // The transaction is set only when one is given, so commands outside a transaction
            // keep the command's default.
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            // A null parameter array, as passed by the plain-text overloads and by RunTransaction
            // when parameters are not used, adds nothing.
            if (cmdParms != null)
            {
                foreach (DbParameter parameter in cmdParms)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
