/*
 * Runs SQL against MySQL through a shared set of overloads: each one builds a fresh MySqlCommand,
 * passes it to PrepareCommand to open the connection and attach text, timeout, transaction and
 * parameters, executes it, then clears the parameters. Overloads without a connection argument
 * take a ConnectionBase from Manager inside a using block, so Manager must be assigned before they
 * are called. Overloads that take a DbConnection or DbTransaction leave connection lifetime to the
 * caller. The two transaction methods run a batch of text commands on one connection and either
 * commit the whole batch or roll it back.
 */
using System;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using log4net;

using IxvoLia.Unity;

namespace Beldevo.DataAccess.DataHelper
{
    /// <summary>
    ///   <para>名称：数据库操作基类</para>
    /// </summary>
    public class MySqlHelper : IDataBaseHelper
    {
        /// <summary>
        /// Used only by ExecuteTransaction, to record the exception behind a rollback.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(MySqlHelper));

        public MySqlHelper()
        {

        }

        public int ExecuteNonQuery(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The ConnectionBase is disposed when the block ends, after the row count has been
            // read.
            using (ConnectionBase con = Manager.Pop())
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, con.InnerConnection , null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Detaches the caller's parameter objects from this command once it has run.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// The caller owns the connection: it is opened here if needed but never closed.
        /// </summary>
        public int ExecuteNonQuery(DbConnection connection, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)

        {

            MySqlCommand cmd = new MySqlCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);

            int val = cmd.ExecuteNonQuery();

            cmd.Parameters.Clear();

            return val;

        }

        public int ExecuteNonQuery(DbTransaction trans, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)

        {

            MySqlCommand cmd = new MySqlCommand();

            // The command runs on the transaction's own connection and is enlisted in that
            // transaction, so its effect stays pending until the caller commits or rolls back.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);

            int val = cmd.ExecuteNonQuery();

            cmd.Parameters.Clear();

            return val;
        }

        public DbDataReader ExecuteReader(System.Data.Common.DbConnection conn, System.Data.CommandType cmdType, string cmdText, params System.Data.Common.DbParameter[] commandParameters)
        {
            try
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CloseConnection makes closing the returned reader also close conn, which hands
                // the connection's lifetime to whoever reads.
                MySqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                cmd.Parameters.Clear();
                return rdr;
            }
            catch (Exception er)
            {
                // If preparing or executing fails, no reader exists to close the connection, so it
                // is closed here before the exception is passed on.
                conn.Close();
                throw er;
            }
        }

        public DataTable GetDataTable(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)

        {

            DataSet data = GetDataSet(cmdType, cmdText, commandParameters);

            // Returns the first result set only; a command that yields no result set, such as an
            // UPDATE, gives null rather than an empty table.
            if (data != null && data.Tables.Count > 0)

            {

                return data.Tables[0];

            }

            else
            {

                return null;

            }

        }

        public DataTable GetDataTable(DbConnection conn, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)

        {

            DataSet data = GetDataSet(conn, cmdType, cmdText, commandParameters);

            if (data != null && data.Tables.Count > 0)

            {

                return data.Tables[0];

            }

            else
            {

                return null;

            }

        }

        public DataSet GetDataSet(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (ConnectionBase con = Manager.Pop())
            {
                // Fill loads every row into memory, so the DataSet stays usable after the pooled
                // connection is released at the end of the block.
                return GetDataSet(con.InnerConnection, cmdType, cmdText, commandParameters);
            }
        }

        public DataSet GetDataSet(DbConnection conn, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            MySqlDataAdapter adapt = new MySqlDataAdapter();
            adapt.SelectCommand = cmd;
            DataSet ds = new DataSet();
            adapt.Fill(ds);
            cmd.Parameters.Clear();
            return ds;
        }

        public object ExecuteScalar(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (ConnectionBase con = Manager.Pop())
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, con.InnerConnection, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public object ExecuteScalar(DbConnection connection, System.Data.CommandType cmdType, string cmdText, params System.Data.Common.DbParameter[] commandParameters)
        {

            MySqlCommand cmd = new MySqlCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);

            object val = cmd.ExecuteScalar();

            cmd.Parameters.Clear();

            return val;

        }

        public bool ExecuteTransaction(List<string> cmdTextes, List<System.Data.Common.DbParameter[]> commandParameterses)

        {

            bool ret = false;

            bool flag = false;

            // Parameters are used only when the list is non-null and matches the commands one to
            // one; with 3 commands and 2 parameter arrays, all 3 run without parameters.
            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)

            {

                flag = true;

            }

            using (ConnectionBase con = Manager.Pop())

            {

                // Every command in the batch shares this transaction and its connection.
                DbTransaction transaction = con.BeginTransaction();

                try
                {

                    for (int i = 0; i < cmdTextes.Count; i++)
                    {

                        ExecuteNonQuery(transaction, CommandType.Text, cmdTextes[i], flag ? commandParameterses[i] : null);

                    }

                    transaction.Commit();

                    // Reached only after every command ran and the commit succeeded; any exception
                    // leaves ret false.
                    ret = true;

                }

                catch (Exception er)
                {

                    // Rolls back the whole batch, logs the exception and returns false instead of
                    // rethrowing.
                    transaction.Rollback();
                    log.Error("ExecuteTransaction", er);

                }

            }

            return ret;

        }

        public bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses)

        {

            bool ret = false;

            bool flag = false;

            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)

            {

                flag = true;

            }

            int success = 0;

            using (ConnectionBase con = Manager.Pop())

            {

                DbTransaction transaction = con.BeginTransaction();

                try
                {

                    for (int i = 0; i < cmdTextes.Count; i++)
                    {

                        // A command counts as successful only if it affected at least one row; an
                        // UPDATE matching nothing counts as 0.
                        success += ExecuteNonQuery(transaction, CommandType.Text, cmdTextes[i], flag ? commandParameterses[i] : null) > 0 ? 1 : 0;

                    }

                    // Commits only when every command affected rows: with 3 commands where the
                    // second touches no rows, success is 2, so the batch rolls back and false is
                    // returned.
                    if (success == cmdTextes.Count)

                    {

                        transaction.Commit();

                        ret = true;

                    }

                    else

                    {
                        transaction.Rollback();
                    }



                }

                catch (Exception)
                {

                    // Exceptions roll back and return false without being logged or rethrown.
                    transaction.Rollback();

                }

            }

            return ret;

        }

        private void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {

            try
            {
                // Connections already open, such as one carrying a transaction, are reused as they
                // are.
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
            }
            catch (DbException ex)
            {
                throw ex;
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // Every command built here uses the same timeout value from CommentData.
            cmd.CommandTimeout = CommentData.CommandTimeout;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            // A null array adds no parameters, which is how the text-only overloads run plain SQL.
            if (cmdParms != null)
            {
                foreach (DbParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
            }
        }
        public ConnectionManager Manager
        {
            get;
            set;
        }

        public object ExecuteScalar(string cmdText)
        {
            // Passing null to the params argument supplies a null array, not an array holding one
            // null parameter.
            return ExecuteScalar(CommandType.Text, cmdText, null);
        }

        public T ExecuteScalar<T>(string cmdText)
        {
            // default(T) is returned when the query yields no value or SQL NULL, so
            // ExecuteScalar<int> on an empty result gives 0.
            T result = default(T);
            object val = ExecuteScalar(cmdText);
            if (val != null && val != DBNull.Value)
            {
                result = IxvoLia.Unity.SystemTypeConverter.ConvertTypeDefault<T>(val);
            }
            return result;
        }

        public int ExecuteNonQuery(string cmdText)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText, null);
        }

        public DataTable GetDataTable(string cmdText)
        {
            return GetDataTable(CommandType.Text, cmdText, null);
        }

        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The ConnectionBase is not wrapped in using here; the connection it hands over is
            // closed by the reader's CloseConnection behavior, or by ExecuteReader if execution
            // fails.
            ConnectionBase con = Manager.Pop();
            return ExecuteReader(con.HandOverInnerConnection(), cmdType, cmdText, commandParameters);
        }

        public DbDataReader ExecuteReader(string cmdText)
        {
            return ExecuteReader(CommandType.Text, cmdText, null);
        }

        public DataSet GetDataSet(string cmdText)
        {
            return GetDataSet(CommandType.Text, cmdText, null);
        }
    }
}
