/*
 * Implements IDataBaseHelper for SQL Server on top of SqlCommand and SqlDataAdapter. Each overload
 * either takes a connection or transaction from the caller, or pops a ConnectionBase from Manager
 * and disposes it when the call ends, so Manager must be set before the pooled overloads are used.
 * Every command goes through PrepareCommand, which opens the connection if needed, applies
 * CommentData.CommandTimeout, enlists any transaction and attaches parameters. The transaction
 * methods run statements in order and report success as a bool instead of throwing. The
 * CommonExecute region wraps the pooled overloads with CommandType.Text and no parameters.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;

namespace Beldevo.DataAccess.DataHelper
{
    /// <summary>
    /// SQLServer数据库操作类
    /// </summary>
    public class SQLServerHepler : IDataBaseHelper
    {
        #region IDataBaseHelper的实现
        /// <summary>
        /// P_Manager
        /// </summary>
        public ConnectionManager Manager { get; set; }



        /// <summary>
        /// SQLServerHepler初始化实例
        /// </summary>
        public SQLServerHepler()
        {
        }


        /// <summary>
        /// 执行返回受影响的行数
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Uses a pooled connection, and the command's result is read before the using block
            // disposes it.
            SqlCommand cmd = new SqlCommand();

            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                int i = cmd.ExecuteNonQuery();
                // Clearing detaches the DbParameter objects from this command. A SqlParameter can
                // belong to only one parameter collection, so this lets callers reuse them on
                // another command.
                cmd.Parameters.Clear();
                return i;

            }


        }

        /// <summary>
        /// 执行返回受影响的行数
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The caller owns this connection. It is opened if needed but is not closed here.
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int i = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return i;
        }

        /// <summary>
        /// Runs on the transaction's own connection. SqlCommand rejects a command on a connection
        /// with a pending local transaction unless that transaction is set on the command, which
        /// PrepareCommand does.
        /// </summary>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int i = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return i;
        }

        /// <summary>
        /// 从数据库获取 SqlDataReader
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns>DbDataReader</returns>
        public DbDataReader ExecuteReader(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // CommandBehavior.CloseConnection makes closing the returned reader close the
            // connection too. If preparing or executing fails, the connection is closed at once
            // and the exception propagates.
            DbDataReader reader = null;
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                connection.Close();
                throw e;
            }

            return reader;
        }

        /// <summary>
        /// 返回一个表
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

            // Fill leaves the connection in the state it found it, which PrepareCommand has
            // already opened. The pooled ConnectionBase is disposed after the table is filled, so
            // the returned table is detached from any connection.
            DataTable dt = new DataTable();


            SqlCommand cmd = new SqlCommand();
            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                using (SqlDataAdapter da = new SqlDataAdapter())
                {
                    da.SelectCommand = cmd;
                    da.Fill(dt);
                }

            }
            return dt;

        }

        /// <summary>
        ///  返回一个表
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public DataTable GetDataTable(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Fills the table on the caller's connection and leaves it open.
            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            using (SqlDataAdapter da = new SqlDataAdapter())
            {
                da.SelectCommand = cmd;
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 返回一个object类型的值
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Returns the first column of the first row, as SqlCommand.ExecuteScalar does, or null
            // when there are no rows.
            SqlCommand cmd = new SqlCommand();

            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }

        }

        /// <summary>
        /// 返回一个object类型的值
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Same as the pooled scalar overload, but on a connection the caller owns and keeps
            // open.
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }


        /// <summary>
        /// 执行sql集合（根据每个cmdText，指定commandparameter参数）
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="cmdTextes">多个sql语句集合</param>
        /// <param name="commandParameterses">多个DbParameter[]集合</param>
        /// <returns></returns>
        public bool ExecuteTransaction(DbConnection conn, List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            // The two lists must have the same count; otherwise nothing runs and the result is
            // false. For example, three statements with two parameter arrays return false at once.
            // The connection must already be open, because BeginTransaction comes before
            // PrepareCommand could open it. Any failure rolls everything back and gives false, and
            // an empty list commits and gives true.
            bool result = false;
            if (cmdTextes.Count == commandParameterses.Count)
            {
                DbTransaction tran = conn.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        ExecuteNonQuery(tran, System.Data.CommandType.Text,
                            cmdTextes[i], commandParameterses[i]);
                    }

                    tran.Commit();
                    result = true;
                }
                catch (System.Exception)
                {
                    tran.Rollback();
                }
            }

            return result;
        }

        /// <summary>
        /// 执行sql集合（全部txt批量执行，指定commandparameter参数。事务控制）
        /// </summary>
        /// <param name="cmdTextes">多个批量sql语句集合（包含参数化）</param>
        /// <param name="commandParameterses">commandparameter参数</param>
        /// <returns>bool是否成功</returns>
        public bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {

            // When commandParameterses is null or its count differs from cmdTextes, every
            // statement runs without parameters. For example, three statements with null
            // parameters each get null, which PrepareCommand skips.
            bool result = false;
            bool isHaveParam = false;
            if (commandParameterses != null)
            {
                if (cmdTextes.Count == commandParameterses.Count)
                {
                    isHaveParam = true;

                }
            }

            using (ConnectionBase connection = Manager.Pop())
            {
                // All statements share this one transaction. The first exception stops the loop
                // and rolls back the earlier statements.
                DbTransaction tans = connection.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        ExecuteNonQuery(tans, System.Data.CommandType.Text,
                            cmdTextes[i], isHaveParam ? commandParameterses[i] : null);
                    }

                    tans.Commit();
                    result = true;
                }
                catch (System.Exception)
                {
                    tans.Rollback();
                }
            }
            return result;
        }

        /// <summary>
        /// PrepareCommand
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParms"></param>
        private void PrepareCommand(SqlCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {

            // Opens the connection only when it is not already open, so callers may pass an open
            // or a closed one.
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // The as casts give null for a connection or transaction that is not the SqlClient
            // type.
            cmd.Connection = conn as SqlConnection;
            cmd.CommandText = cmdText;
            // The timeout is one shared setting, not set per call.
            cmd.CommandTimeout = CommentData.CommandTimeout;
            if (trans != null)
                cmd.Transaction = trans as SqlTransaction;

            cmd.CommandType = cmdType;

            // A null array, as passed by the CommonExecute wrappers, adds no parameters.
            if (cmdParms != null)
            {

                foreach (DbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
        #endregion

        #region CommonExecute

        /// <summary>
        /// 执行Sql语句，没有临时连接池
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <returns></returns>
        public object ExecuteScalar(string cmdText)
        {
            // Passing null as the params array gives PrepareCommand a null cmdParms, so no
            // parameters are added.
            return ExecuteScalar(CommandType.Text, cmdText, null);
        }


        /// <summary>
        /// 执行Sql语句，没有临时连接池，返回对应类型的结果
        /// </summary>
        /// <typeparam name="T">返回类型</typeparam>
        /// <param name="cmdText">sql语句</param>
        /// <returns></returns>
        public T ExecuteScalar<T>(string cmdText)
        {
            // With no row, or a DBNull value, the result is default(T); for example, 0 when T is
            // int. Other values go through ConvertTypeDefault.
            T result = default(T);
            object value = this.ExecuteScalar(cmdText);
            if (value != null && value != DBNull.Value)
            {
                result = value.ConvertTypeDefault<T>();
            }
            return result;
        }

        /// <summary>
        /// 执行Sql语句，没有临时连接池,用于修改、插入、删除sql语句操作
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string cmdText)
        {
            // Returns the affected-row count from the pooled overload.
            return ExecuteNonQuery(CommandType.Text, cmdText, null);
        }


        /// <summary>
        /// 执行Sql语句，没有临时连接池，返回DataTable
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <returns></returns>
        public DataTable GetDataTable(string cmdText)
        {
            // Runs the text on a pooled connection, which is released before the table is
            // returned.
            return GetDataTable(CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// 执行Sql语句，没有临时连接池，返回DbDataReader
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText">sql语句</param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The connection from HandOverInnerConnection is given to ExecuteReader, which runs
            // with CommandBehavior.CloseConnection. The caller must close or dispose the returned
            // reader to close that connection, because the ConnectionBase is not disposed here.
            var tempcon = Manager.Pop();
            return ExecuteReader(tempcon.HandOverInnerConnection(), cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行Sql语句，没有临时连接池，返回DbDataReader
        /// </summary>
        /// <param name="cmdText">sql语句</param>
        /// <returns></returns>
        public DbDataReader ExecuteReader(string cmdText)
        {
            // Same as the overload above, with CommandType.Text and no parameters.
            return ExecuteReader(CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// 执行Sql语句，没有临时连接池，返回DataSet
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string cmdText)
        {
            // Same as the overload below, with CommandType.Text and no parameters.
            return GetDataSet(CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// 执行Sql语句，没有临时连接池，返回DataSet
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

            // Fill adds one DataTable per result set, so a batch of several SELECTs yields several
            // tables.
            DataSet dt = new DataSet();
            SqlCommand cmd = new SqlCommand();
            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                using (SqlDataAdapter da = new SqlDataAdapter())
                {
                    da.SelectCommand = cmd;
                    da.Fill(dt);
                }

            }
            return dt;

        }
        /// <summary>
        ///  执行sql集合（根据每个cmdText，指定commandparameter参数。每条语句都会自己验证）
        /// 如果没有批量执行全部语句，返回false；否则commit
        /// </summary>
        /// <param name="cmdTextes">多个批量sql语句集合（包含参数化）</param>
        /// <param name="commandParameterses">commandparameter参数</param>
        /// <returns>bool是否成功</returns>
        public bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            // Parameter handling follows ExecuteTransaction. The difference is that every
            // statement must affect at least one row: Successcount counts statements with a
            // positive row count. For example, if the second of three updates matches nothing,
            // Successcount is 2, not 3, so the whole batch is rolled back and false is returned.
            // An empty list gives 0 == 0, which commits and returns true.
            bool result = false;
            bool isHaveParam = false;
            if (commandParameterses != null)
            {
                if (cmdTextes.Count == commandParameterses.Count)
                {
                    isHaveParam = true;

                }
            }
            int Successcount = 0;
            using (ConnectionBase connection = Manager.Pop())
            {
                DbTransaction tans = connection.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        Successcount += ExecuteNonQuery(tans, System.Data.CommandType.Text,
                            cmdTextes[i], isHaveParam ? commandParameterses[i] : null) > 0 ? 1 : 0;
                    }
                    if (Successcount == cmdTextes.Count)
                    {
                        tans.Commit();
                        result = true;
                    }
                    else
                    {
                        tans.Rollback();
                    }
                }
                catch (System.Exception)
                {
                    tans.Rollback();
                }
            }
            return result;

        }
        #endregion
    }
}
