/*
 * Runs SQL against SQL Server through SqlCommand, with the same pooled, caller-connection and
 * transaction overloads as the MySQL helper. Pooled calls take a ConnectionBase from Manager.Pop()
 * and dispose it. The exceptions are ExecuteReader and the DataTable bulk write without a
 * connection, which take over the inner connection. PrepareCommand opens the connection and
 * applies the shared CommandTimeout. Unlike the MySQL helper, GetDataTable fills a DataTable
 * directly and returns an empty table rather than null, and the pooled ExecuteTransaction rethrows
 * after rolling back. Bulk writes use SqlBulkCopy with name-for-name column mappings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using IxvoLia.Model;
using MySql.Data.MySqlClient;
using System.Data.Common;
using IxvoLia.Unity;
using log4net;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    public class SQLServerHepler : IDataBaseHelper
    {
        /// <summary>
        /// Must be set before any call that takes no connection. Nothing in this class sets it.
        /// </summary>
        public ConnectionManager Manager { get; set; }
        /// <summary>
        /// Used only by WriteDataBySqlBulkCopy, for debug messages.
        /// </summary>
        protected log4net.ILog Loger = log4net.LogManager.GetLogger("SQLServerHepler");
        public SQLServerHepler()
        {

        }

        /// <summary>
        /// 执行一个without result sets的sql指令
        /// </summary>
        /// <param name="cmdType">语句类型</param>
        /// <param name="cmdText">语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            // The pooled connection is disposed when the block ends, after the count has been
            // read.
            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Runs on the caller's connection, opening it if needed and leaving it open.
        /// </summary>
        public int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Runs on trans.Connection inside the transaction. Both transaction methods call it once
        /// per statement.
        /// </summary>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        public DbDataReader ExecuteReader(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbDataReader reader = null;
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                // CommandBehavior.CloseConnection makes disposing the reader close the connection,
                // so the caller owns it through the reader.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
            }
            catch (Exception ex)
            {
                // Same recovery as the MySQL helper: the name between the first apostrophe and the
                // first period is dropped through the bound helper, and a restart exception is
                // thrown.
                if (ex.Message.Contains("jyjf2account") || ex.Message.Contains("jyjf2code_2016"))
                {
                    if (ex.Message.Contains("无效") || ex.Message.Contains("doesn't exist"))
                    {
                        string temp = ex.Message;
                        string dbName = temp.Substring(temp.IndexOf("'") + 1, temp.IndexOf(".") - temp.IndexOf("'") - 1);
                        // The name is escaped twice: apostrophes are doubled for the string
                        // literal and ] is doubled for the bracketed identifier, so a]b becomes
                        // [a]]b].
                        string sql = string.Format("IF EXISTS(SELECT * FROM dbo.sysdatabases WHERE NAME='{0}') DROP DATABASE [{1}];",
                            dbName.Replace("'", "''"), dbName.Replace("]", "]]"));
                        SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
                        throw new Exception("需要重新启动软件才能正常使用！");
                    }
                }

                // No reader exists to close the connection, so it is closed before the exception
                // is rethrown.
                connection.Close();
                throw ex;
            }
            return reader;
        }


        public DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Filling a DataTable directly yields an empty table, not null, when nothing is
            // returned.
            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();

            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                using (SqlDataAdapter sda = new SqlDataAdapter())
                {
                    sda.SelectCommand = cmd;
                    sda.Fill(dt);
                }
            }
            return dt;
        }

        public DataTable GetDataTable(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Runs on the caller's connection, which Fill leaves open because PrepareCommand
            // opened it.
            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            using (SqlDataAdapter sda = new SqlDataAdapter())
            {
                sda.SelectCommand = cmd;
                sda.Fill(dt);
            }

            return dt;
        }


        /// <summary>
        /// Returns the first column of the first row, then disposes the pooled connection.
        /// </summary>
        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Not part of IDataBaseHelper. conn must already be open, because BeginTransaction is
        /// called before PrepareCommand could open it. When the two lists differ in length, nothing
        /// runs and false is returned.
        /// </summary>
        public bool ExecuteTransaction(System.Data.Common.DbConnection conn, List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            bool result = false;
            if (cmdTextes.Count == commandParameterses.Count)
            {
                DbTransaction trans = conn.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], commandParameterses[i]);
                    }
                    trans.Commit();
                    result = true;
                }
                catch (System.Exception)
                {
                    // A failure rolls back and gives false, and conn is left open for the caller.
                    trans.Rollback();
                }

            }
            return result;
        }

        public bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            bool result = false;
            bool hasparam = false;
            // Parameters apply only when the list is non-null and has one array per statement.
            // Otherwise every statement runs without parameters.
            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)
            {
                hasparam = true;
            }
            using (ConnectionBase connection = Manager.Pop())
            {
                DbTransaction trans = connection.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], hasparam ? commandParameterses[i] : null);
                    }
                    trans.Commit();
                    result = true;
                }
                catch (System.Exception e)
                {
                    // After the rollback the exception is rethrown, so this overload returns true
                    // or throws, unlike the MySQL helper.
                    trans.Rollback();
                    throw e;
                }
            }
            return result;
        }


        /// <summary>
        /// conn and trans must be the SqlClient types, because the as casts give null for any other
        /// type.
        /// </summary>
        private void PrepareCommand(SqlCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            cmd.Connection = conn as SqlConnection;
            cmd.CommandText = cmdText;
            //设置超时时间
            cmd.CommandTimeout = CommentData.CommandTimeout;
            if (trans != null)
            {
                cmd.Transaction = trans as SqlTransaction;
            }
            cmd.CommandType = cmdType;
            // A null array adds no parameters, which is how the string-only overloads call it.
            if (cmdParms != null)
            {

                foreach (DbParameter parameter in cmdParms)
                {
                    cmd.Parameters.Add((object)parameter);
                }
            }
        }

        public object ExecuteScalar(string cmdText)
        {
            return ExecuteScalar(CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// 在sql server数据库中执行一条查询语句，并返回其第一行第一列的值
        /// </summary>
        /// <param name="cmdText">语句</param>
        /// <returns></returns>
        public T ExecuteScalar<T>(string cmdText)
        {
            T result = default(T);
            object obj = this.ExecuteScalar(cmdText);
            if (obj != null && obj != DBNull.Value)
            {
                // Reached only for a non-null, non-DBNull value. Otherwise the result is
                // default(T), such as 0 for int.
                result = SystemTypeConverter.ConvertTypeDefault<T>(obj);
            }
            return result;
        }

        public int ExecuteNonQuery(string cmdText)
        {
            return this.ExecuteNonQuery(CommandType.Text, cmdText, null);
        }

        public DataTable GetDataTable(string cmdText)
        {
            return this.GetDataTable(CommandType.Text, cmdText, null);
        }

        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            ConnectionBase connection = Manager.Pop();//新建了一个连接
            // The ConnectionBase is not disposed. The reader, opened with CloseConnection, closes
            // its inner connection when the caller disposes it.
            return ExecuteReader(connection.HandOverInnerConnection(), cmdType, cmdText, commandParameters);
        }

        public DbDataReader ExecuteReader(string cmdText)
        {
            return this.ExecuteReader(CommandType.Text, cmdText, null);
        }

        public DataSet GetDataSet(string cmdText)
        {
            return this.GetDataSet(CommandType.Text, cmdText, null);
        }

        public DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();

            using (ConnectionBase connection = Manager.Pop())
            {
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                using (SqlDataAdapter sda = new SqlDataAdapter())
                {
                    sda.SelectCommand = cmd;
                    // A DataSet gets one table per result set, whereas GetDataTable keeps the
                    // single table it fills.
                    sda.Fill(ds);
                }
            }
            return ds;
        }


        public bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            bool result = false;
            bool hasparam = false;
            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)
            {
                hasparam = true;
            }
            int exc_res = 0;//每条语句执行成功后+1

            using (ConnectionBase connection = Manager.Pop())
            {
                DbTransaction trans = connection.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        // Counts only statements that affect at least one row. For row counts 1, 0
                        // and 3 the total is 2 of 3, so the transaction rolls back and false is
                        // returned.
                        exc_res += ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], hasparam ? commandParameterses[i] : null) > 0 ? 1 : 0;
                    }
                    if (exc_res == cmdTextes.Count)
                    {
                        trans.Commit();
                        result = true;
                    }
                    else
                    {
                        trans.Rollback();
                    }
                }
                catch (System.Exception)
                {
                    // An exception also rolls back and gives false without being rethrown.
                    trans.Rollback();
                }
            }
            return result;
        }

        public void WriteDataBySqlBulkCopy(DataTable dt, string tableName, DbConnection dbCon = null, bool closedbCon = true, string fieldTerminator = ",")
        {
            // A null or empty table or an empty table name makes the call do nothing.
            if (dt == null || dt.Rows.Count == 0 || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            if (dbCon == null)
            {
                // The ConnectionBase popped here is not disposed. Its inner connection is used and
                // closed at the end only when closedbCon is true.
                dbCon = Manager.Pop().HandOverInnerConnection();

            }

            SqlConnection conn = dbCon as SqlConnection;
            // Any other connection type is logged at debug level, and the call returns without
            // writing.
            if (conn == null)
            {
                Loger.Debug("传入的dbCon不是SqlConnection对象");
                return;
            }
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
            {
                // The timeout is in seconds, so each WriteToServer call may run for up to an hour.
                bulkCopy.BulkCopyTimeout = 3600;
                try
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Each column maps to a destination column of the same name. The
                        // DataTable's column order need not match the table, but every name must
                        // exist there.
                        bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                    }
                    bulkCopy.DestinationTableName = tableName;
                    bulkCopy.WriteToServer(dt);
                }
                catch (Exception ex)
                {
                    Loger.Debug(ex);
                    throw ex;
                }
                finally
                {
                    // When closedbCon is false the connection stays open for the caller, even
                    // after a failure.
                    if (closedbCon)
                    {
                        if (conn.State == ConnectionState.Open)
                            conn.Close();
                        else
                        {
                            Loger.Debug("数据库已经关闭");
                        }
                    }
                }
            }
        }

        public bool WriteDataBySqlBulkCopy(string filePath, string fieldTerminator = ",")
        {
            // SqlServerFileDataReader supplies the table name and the column names, and is passed
            // to WriteToServer as the row source.
            using (SqlServerFileDataReader fr = new SqlServerFileDataReader(filePath, fieldTerminator))
            {
                using (ConnectionBase connection = Manager.Pop())
                {
                    // The pooled connection is opened through ConnectionBase before SqlBulkCopy
                    // uses its inner connection.
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection.InnerConnection as SqlConnection))
                    {
                        bulkCopy.BulkCopyTimeout = 3600;
                        for (int i = 0; i < fr.Header.Length; i++)
                        {
                            bulkCopy.ColumnMappings.Add(fr.Header[i], fr.Header[i]);
                        }
                        bulkCopy.DestinationTableName = fr.TableName;
                        bulkCopy.WriteToServer(fr);
                        // Returns true after WriteToServer finishes. Failures surface as
                        // exceptions, never as false.
                        return true;
                    }
                }
            }
        }

    }

}
