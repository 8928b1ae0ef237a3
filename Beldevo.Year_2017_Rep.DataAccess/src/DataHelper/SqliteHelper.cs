/*
 * Runs SQLite commands through ADO.NET for the shared database-helper interface, with every
 * command built by PrepareCommand, which opens the connection if needed and sets the text,
 * timeout, transaction and parameters. Overloads without a connection pop one from Manager and
 * dispose it in a using block, while overloads given a connection or transaction leave it open for
 * the caller. The pooled reader overload is the exception: it hands its connection to the returned
 * reader, which closes it. The text-only overloads forward to the CommandType overloads,
 * GetDataTable takes the first table of GetDataSet, and both bulk writes become INSERT statements
 * run through ExecuteTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;
using System.Data;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    /// <summary>
    /// Sqlite数据库操作类
    /// </summary>
    public class SqliteHelper:IDataBaseHelper
    {

        #region IDataBaseHelper 成员

        /// <summary>
        /// 管理器
        /// </summary>
        public ConnectionManager Manager { get; set; }

        /// <summary>
        /// 执行sql语句并返回受影响的行数
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The popped connection is disposed when the using block ends, so the value is read
            // before the return leaves the block.
            using (ConnectionBase cb = Manager.Pop())
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareCommand(cmd, cb.InnerConnection, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Clearing after execution stops this command from still holding the caller's
                // parameter objects once the call returns.
                cmd.Parameters.Clear();
                return val;
            }

        }

        /// <summary>
        /// 执行sql语句并返回受影响的行数
        /// </summary>
        /// <param name="connection">数据库连接对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The caller owns this connection; it is opened here if closed but never closed, so it
            // stays open afterwards.
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 执行sql语句并返回受影响的行数
        /// </summary>
        /// <param name="trans">事务对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            // The command runs on the transaction's own connection, so commit or rollback stays
            // with whoever created the transaction.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 执行sql语句并返回第一行第一个值
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>第一行第一个值</returns>
        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The value is copied out before the using block disposes the pooled connection.
            using (ConnectionBase cb = Manager.Pop())
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareCommand(cmd, cb.InnerConnection, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行sql语句并返回第一行第一个值
        /// </summary>
        /// <param name="connection">数据库连接对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>第一行第一个值</returns>
        public object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // As with the connection overload of ExecuteNonQuery, the passed connection is left
            // open after the scalar is read.
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 执行sql语句并返回DataReader
        /// </summary>
        /// <param name="conn">数据库连接对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DataReader</returns>
        public DbDataReader ExecuteReader(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // On success the reader owns the connection through CommandBehavior.CloseConnection,
            // so the caller must close or dispose the reader to release it.
            try
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // With CloseConnection, closing the returned reader also closes conn.
                SQLiteDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return sdr;
            }
            catch (Exception ex)
            {
                //数据读取异常,断开Connection
                conn.Close();
                // The connection is closed only on this failure path, because no reader exists to
                // close it.
                throw ex;
            }

        }

        /// <summary>
        /// 执行sql语句并返回DataReader
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DataReader</returns>
        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // No using block here: the inner connection is handed over to the reader, and closing
            // the reader closes it.
            ConnectionBase cb = Manager.Pop();
            return ExecuteReader(cb.HandOverInnerConnection(), cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行sql语句并返回DataTable
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The whole result set is buffered in the DataSet before the pooled connection is
            // released.
            DataSet ds = GetDataSet(cmdType, cmdText, commandParameters);
            // A query with zero rows still yields a table with no rows; null comes back only when
            // the filled DataSet holds no table.
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                // Callers must check for null, because this path returns null instead of an empty
                // table.
                return null;
            }
        }

        /// <summary>
        /// 执行SQL语句并返回DataTable
        /// </summary>
        /// <param name="conn">数据库连接对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Same first-table rule as above, but on the caller's connection, which stays open.
            DataSet ds = GetDataSet(conn, cmdType, cmdText, commandParameters);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 执行SQL语句并返回DataSet
        /// </summary>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Disposing the popped connection is safe once the call returns, because Fill has
            // already copied every row into the DataSet.
            using (ConnectionBase cb = Manager.Pop())
            {
                return GetDataSet(cb.InnerConnection, CommandType.Text, cmdText, commandParameters);
            }
        }

        /// <summary>
        /// 执行SQL语句并返回DataSet
        /// </summary>
        /// <param name="conn">数据库连接对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataSet(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            // Fill reads every result set of the command, so a batch of several SELECTs produces
            // several tables in order.
            SQLiteDataAdapter da = new SQLiteDataAdapter();
            da.SelectCommand = cmd;
            DataSet ds = new DataSet();
            da.Fill(ds);
            cmd.Parameters.Clear();
            return ds;
        }

        /// <summary>
        /// 执行SQL语句并返回第一行第一个值
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>第一行第一个值</returns>
        public object ExecuteScalar(string cmdText)
        {
            // No parameters are passed, so the params array is empty and PrepareCommand adds
            // nothing.
            return ExecuteScalar(CommandType.Text, cmdText);
        }

        /// <summary>
        /// 执行SQL语句并返回第一行第一个值的泛型实现
        /// </summary>
        /// <typeparam name="T">值类型</typeparam>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>第一行第一个值</returns>
        public T ExecuteScalar<T>(string cmdText)
        {
            // When the query returns no row or a NULL value, the default of T comes back, for
            // example 0 for int or null for string.
            T val = default(T);
            object obj = ExecuteScalar(cmdText);
            if (obj != null && obj != DBNull.Value)
            {
                // Conversion goes through the ConvertTypeDefault extension on the raw value.
                val = obj.ConvertTypeDefault<T>();
            }
            return val;
        }

        /// <summary>
        /// 执行sql语句并返回受影响的行数
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(string cmdText)
        {
            // Runs on a pooled connection with no parameters.
            return ExecuteNonQuery(CommandType.Text, cmdText);
        }

        /// <summary>
        /// 执行SQL语句并返回DataTable
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(string cmdText)
        {
            // Inherits the null result when the statement produces no table.
            return GetDataTable(CommandType.Text, cmdText);
        }

        /// <summary>
        /// 执行sql语句并返回DataReader
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>DataReader</returns>
        public DbDataReader ExecuteReader(string cmdText)
        {
            // The caller must close the returned reader to release the pooled connection.
            return ExecuteReader(CommandType.Text, cmdText);
        }

        /// <summary>
        /// 执行SQL语句并返回DataSet
        /// </summary>
        /// <param name="cmdText">SQL语句</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataSet(string cmdText)
        {
            // Text command with no parameters on a pooled connection.
            return GetDataSet(CommandType.Text, cmdText);
        }       

        /// <summary>
        /// 执行一系列sql并返回执行成功与否
        /// <remarks>使用Transaction,所有子语句执行如果有失败则全部不提交</remarks>
        /// </summary>
        /// <param name="cmdTextes">SQL语句集合</param>
        /// <param name="commandParameterses">子SQL语句参数集合</param>
        /// <returns>执行成功与否</returns>
        public bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            // Stays false unless every statement runs and the commit succeeds.
            bool isSuccess = false;
            bool hasParameters = false;
            //判定数据有效性
            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)
            {
                // When the parameter list is null or its count differs from the statement count,
                // every statement runs with no parameters instead of failing.
                hasParameters = true;
            }
            // One pooled connection carries the whole transaction and is disposed after commit or
            // rollback.
            using (ConnectionBase cb = Manager.Pop())
            {
                //开启事务
                DbTransaction trans = cb.BeginTransaction();
                // An empty statement list commits nothing and returns true.
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        //同一个事务下的每个语句
                        ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], hasParameters ? commandParameterses[i] : null);
                    }
                    // Commit is reached only if no statement threw; a single exception skips it
                    // and rolls back all earlier statements.
                    trans.Commit();
                    isSuccess = true;
                }
                catch (Exception)
                {
                    // The exception is swallowed, so the only sign of failure is the false return.
                    trans.Rollback();
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 执行一系列sql并返回执行成功与否
        /// <remarks>使用Transaction,所有子语句执行如果有一个失败则执行都不成功,只判定单独的子语句</remarks>
        /// </summary>
        /// <param name="cmdTextes">SQL语句集合</param>
        /// <param name="commandParameterses">子SQL语句参数集合</param>
        /// <returns>执行成功与否</returns>
        public bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            // Stricter than ExecuteTransaction: a statement that runs but affects no rows also
            // counts as a failure.
            bool isSuccess = false;
            bool hasParameters = false;
            //判定数据有效性
            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)
            {
                hasParameters = true;
            }
            // Counts statements that affected at least one row, not the total number of affected
            // rows.
            int totalEffectRow = 0;
            using (ConnectionBase cb = Manager.Pop())
            {
                // All statements share this transaction on the one popped connection.
                DbTransaction trans = cb.BeginTransaction();
                try
                {
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {                        
                        // Example: three statements affecting 2, 0 and 1 rows give a count of 2,
                        // which is not 3, so all three are rolled back and false is returned.
                        totalEffectRow += ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], hasParameters ? commandParameterses[i] : null) > 0 ? 1 : 0;
                    }
                    //运行成功数等于语句数结果正确
                    if (totalEffectRow == cmdTextes.Count)
                    {
                        // An empty list gives 0 == 0 and commits with true.
                        trans.Commit();
                        isSuccess = true;
                    }
                    else 
                    {
                        // Rolling back here undoes statements that did change rows, because at
                        // least one statement changed none.
                        trans.Rollback();
                    }
                }
                catch (Exception)
                {
                    // Exceptions are swallowed and reported only as false.
                    trans.Rollback();
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// SQLite has no bulk loader: the rows are written as INSERT statements in one transaction.
        /// </summary>
        public void WriteDataBySqlBulkCopy(DataTable dt, string tableName, DbConnection dbCon = null, bool closedbCon = true, string fieldTerminator = ",")
        {
            // dbCon, closedbCon and fieldTerminator are not used; the rows go through a pooled
            // connection inside ExecuteTransaction.
            List<string> sqls = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                // Each row becomes a literal INSERT statement built by
                // SqlHelper.DataRowToInsertSql, so no parameters are needed.
                sqls.Add(SqlHelper.DataRowToInsertSql(row, tableName));
            }
            // Null is passed as the parameter list, so each statement runs without parameters. A
            // table with no rows gives an empty list, which commits and does not throw.
            if (!ExecuteTransaction(sqls, null))
            {
                // ExecuteTransaction returns false instead of throwing, so this turns a failed
                // write into an exception that names the table.
                throw new Exception(string.Format("写入{0}失败", tableName));
            }
        }

        /// <summary>
        /// The file that FileDataWriter writes (table name, header, then one row a line) is
        /// inserted row by row in one transaction; an empty field is written as NULL.
        /// </summary>
        public bool WriteDataBySqlBulkCopy(string filePath, string fieldTerminator = ",")
        {
            // The whole file is read into memory as UTF-8 lines before any insert runs.
            string[] lines = System.IO.File.ReadAllLines(filePath, System.Text.Encoding.UTF8);
            if (lines.Length < 2)
            {
                // A file without both a table-name line and a header line writes nothing and
                // returns false.
                return false;
            }
            string[] separator = new string[] { fieldTerminator };
            // The header is split with a plain string split, while data lines go through
            // FileDataReader.SplitLine.
            string[] header = lines[1].Split(separator, StringSplitOptions.None);
            // Example: table line "t" and header "id,name" give "INSERT INTO t (id,name) VALUES
            // (@p0,@p1)".
            string cmdText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", lines[0], string.Join(",", header),
                string.Join(",", header.Select((h, i) => "@p" + i)));
            // sqls and parameters grow in step, one entry per data line, so ExecuteTransaction
            // pairs each statement with its own values.
            List<string> sqls = new List<string>();
            List<DbParameter[]> parameters = new List<DbParameter[]>();
            // Data starts on the third line, after the table name and the header.
            for (int l = 2; l < lines.Length; l++)
            {
                // Blank lines are skipped and produce no insert.
                if (lines[l].Length == 0) continue;
                // Parameter names come from each value's position, so @p0 binds the first field,
                // matching the first header column.
                string[] values = FileDataReader.SplitLine(lines[l], fieldTerminator);
                sqls.Add(cmdText);
                parameters.Add(values.Select((v, i) => (DbParameter)new SQLiteParameter("@p" + i, v.Length == 0 ? (object)DBNull.Value : v)).ToArray());
            }
            // A file with a header but no data lines gives empty lists, which commit nothing and
            // return true.
            return ExecuteTransaction(sqls, parameters);
        }

        #endregion

        #region Private
        /// <summary>
        /// 执行前的准备
        /// </summary>
        /// <param name="cmd">Command对象</param>
        /// <param name="conn">数据库连接对象</param>
        /// <param name="trans">事务对象</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="cmdParms">参数</param>
        private void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType,
            string cmdText, DbParameter[] cmdParms)
        {
            //打开连接
            try
            {
                // The connection is opened only when it is not already open, so an open caller
                // connection or a transaction's connection is reused as is.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
            }
            catch (DbException ex)
            {
                // Open failures are rethrown unchanged to the calling method.
                throw ex;
            }
            // The base DbCommand type lets the same preparation serve every SQLiteCommand built in
            // this class.
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // Every command takes its timeout from the shared CommentData.CommandTimeout setting.
            cmd.CommandTimeout = CommentData.CommandTimeout;
            // A statement must be linked to its transaction to run inside it on the transaction's
            // connection.
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;

            // A null parameter array, as passed by the transaction methods when parameters are
            // missing or mismatched, adds no parameters.
            if (cmdParms != null)
            {
                foreach (DbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }

        #endregion
    }
}
