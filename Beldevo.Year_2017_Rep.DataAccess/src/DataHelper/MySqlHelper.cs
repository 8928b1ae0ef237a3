/*
 * Runs SQL against MySQL for the rest of the data layer. Pooled overloads take a ConnectionBase
 * from Manager.Pop() and release it in a using block. The exception is ExecuteReader, which passes
 * the inner connection to a reader that closes it. The ExecuteNonQuery, ExecuteScalar and
 * GetDataSet overloads that are given a connection or transaction leave it open. Every command is
 * built by PrepareCommand, which opens the connection when needed and applies the shared
 * CommandTimeout. Bulk writes go through MySqlBulkLoader, either from a temporary CSV file written
 * out of a DataTable or straight from a file described by FileDataReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data.Common;
using IxvoLia.Unity;
using System.IO;
using log4net;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    public class MySqlHelper : IDataBaseHelper
    {
        /// <summary>
        /// Used only by ExecuteTransaction, which logs a failure instead of throwing it.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlHelper));
        public MySqlHelper()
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
            // The pooled connection is disposed when the block ends, after the affected-row count
            // has been read.
            using (ConnectionBase connection = Manager.Pop())
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's DbParameter objects from this command once it has
                // run.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Runs on the caller's connection, opening it if it is closed and leaving it open
        /// afterwards.
        /// </summary>
        public int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Runs on trans.Connection inside the transaction. ExecuteTransaction and
        /// ExecuteTransactionEachSuccess call it once per statement.
        /// </summary>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 获取一个sql查询语句的执行结果
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="cmdType">执行的语句类型</param>
        /// <param name="cmdText">语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public DbDataReader ExecuteReader(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            try
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CommandBehavior.CloseConnection makes disposing the reader close conn, so
                // whoever holds the reader now owns the connection.
                MySqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch (Exception ex)
            {
                // A message containing either of the two names and either of the two phrases takes
                // a recovery path. The text between the first apostrophe and the first period is
                // dropped as a database through the bound helper, and then an exception asking the
                // user to restart the software is thrown.
                if (ex.Message.Contains("jyjf2account") || ex.Message.Contains("jyjf2code_2016"))
                {
                    if (ex.Message.Contains("无效") || ex.Message.Contains("doesn't exist"))
                    {
                        string temp = ex.Message;
                        // For the message Table 'abc.t1' doesn't exist, the apostrophe is at index
                        // 6 and the period at 10, so Substring(7, 3) gives abc.
                        string dbName = temp.Substring(temp.IndexOf("'") + 1, temp.IndexOf(".") - temp.IndexOf("'") - 1);
                        // Backquotes in the name are doubled so the name stays one quoted
                        // identifier.
                        string sql = string.Format("DROP DATABASE IF EXISTS `{0}`;", dbName.Replace("`", "``"));
                        SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
                        throw new Exception("需要重新启动软件才能正常使用！");
                    }
                }

                // The reader that would have closed conn was never created, so conn is closed here
                // before the exception is rethrown.
                conn.Close();
                throw ex;
            }
        }

        /// <summary>
        /// 获取一个sql查询语句的执行结果
        /// </summary>
        /// <param name="cmdType">执行的语句类型</param>
        /// <param name="cmdText">语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Returns the first result table, or null when the statement produced no result set.
            // The SQL Server helper returns an empty table in that case instead.
            DataSet ds = GetDataSet(cmdType, cmdText, commandParameters);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        public DataTable GetDataTable(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DataSet ds = GetDataSet(conn, cmdType, cmdText, commandParameters);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        public DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            using (ConnectionBase connection = Manager.Pop())
            {
                // The DataSet is filled before the pooled connection is released, so the returned
                // data stays usable after the block.
                return GetDataSet(connection.InnerConnection, cmdType, cmdText, commandParameters);
            }
        }

        public DataSet GetDataSet(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            MySqlDataAdapter da = new MySqlDataAdapter();
            da.SelectCommand = cmd;
            DataSet ds = new DataSet();
            // Fill leaves the connection open, because PrepareCommand had already opened it.
            da.Fill(ds);
            cmd.Parameters.Clear();
            return ds;
        }

        /// <summary>
        /// 在数据库中执行一条查询语句，并返回其第一行第一列的值
        /// </summary>
        /// <param name="cmdType">执行的语句类型</param>
        /// <param name="cmdText">语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Returns the first column of the first row, then releases the pooled connection.
            using (ConnectionBase connection = Manager.Pop())
            {
                MySqlCommand cmd = new MySqlCommand();
                PrepareCommand(cmd, connection.InnerConnection, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 在数据库中执行一条查询语句，并返回其第一行第一列的值
        /// </summary>
        /// <param name="connection">数据库</param>
        /// <param name="cmdType">执行的语句类型</param>
        /// <param name="cmdText">语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // Runs on the caller's connection and leaves it open.
            MySqlCommand cmd = new MySqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        public bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses)
        {
            bool result = false;
            bool hasparam = false;
            // Parameters are used only when the list is non-null and holds one array per
            // statement. With 3 statements and 2 arrays, all 3 run without parameters.
            if (commandParameterses != null && cmdTextes.Count == commandParameterses.Count)
            {
                hasparam = true;
            }
            using (ConnectionBase connection = Manager.Pop())
            {
                // Every statement shares this transaction on one pooled connection.
                DbTransaction trans = connection.BeginTransaction();
                try
                {
                    // With an empty list nothing runs, the empty transaction is committed, and the
                    // result is true.
                    for (int i = 0; i < cmdTextes.Count; i++)
                    {
                        ExecuteNonQuery(trans, CommandType.Text, cmdTextes[i], hasparam ? commandParameterses[i] : null);
                    }
                    trans.Commit();
                    result = true;
                }
                catch (System.Exception e)
                {
                    // Any failure rolls back every statement, and the method returns false instead
                    // of throwing. The SQL Server version rethrows.
                    trans.Rollback();
                    log.Error("ExecuteTransaction", e);
                }
            }
            return result;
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
                        // A statement counts only if it affects at least one row. For row counts
                        // 2, 0 and 5 the total is 2 of 3, so the transaction is rolled back and
                        // false is returned.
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

        /// <summary>
        /// Builds every command in this class. It opens conn when it is not open, sets the text and
        /// type, attaches the transaction only when one is given, and sets CommandTimeout from
        /// CommentData so all statements share one timeout.
        /// </summary>
        private void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {
            try
            {
                if (conn.State != ConnectionState.Open)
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
            //设置超时时间
            cmd.CommandTimeout = CommentData.CommandTimeout;
            if (trans != null)
            {
                cmd.Transaction = trans;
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

        /// <summary>
        /// Must be set before any call that pops a connection. The constructor does not set it.
        /// </summary>
        public ConnectionManager Manager { get; set; }

        /// <summary>
        /// 在数据库中执行一条查询语句，并返回其第一行第一列的值
        /// </summary>
        /// <param name="cmdText">语句</param>
        /// <returns></returns>
        public object ExecuteScalar(string cmdText)
        {
            return ExecuteScalar(CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// 在数据库中执行一条查询语句，并返回其第一行第一列的值
        /// </summary>
        /// <param name="cmdText">语句</param>
        /// <returns></returns>
        public T ExecuteScalar<T>(string cmdText)
        {
            // Null and DBNull both give default(T), so for int an empty result and a NULL value
            // both return 0.
            T result = default(T);
            object obj = this.ExecuteScalar(cmdText);
            if (obj != null && obj != DBNull.Value)
            {
                result = SystemTypeConverter.ConvertTypeDefault<T>(obj);
            }
            return result;
        }

        public int ExecuteNonQuery(string cmdText)
        {
            // Runs the text as CommandType.Text with no parameters on a pooled connection.
            return this.ExecuteNonQuery(CommandType.Text, cmdText, null);
        }

        public DataTable GetDataTable(string cmdText)
        {
            return this.GetDataTable(CommandType.Text, cmdText, null);
        }

        public DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The ConnectionBase is not disposed here. Its inner connection is handed to
            // ExecuteReader, and the reader closes that connection when the caller disposes it.
            ConnectionBase connection = Manager.Pop();
            return ExecuteReader(connection.HandOverInnerConnection(), cmdType, cmdText, commandParameters);
        }

        public DbDataReader ExecuteReader(string cmdText)
        {
            return this.ExecuteReader(CommandType.Text, cmdText, null);
        }

        public System.Data.DataSet GetDataSet(string cmdText)
        {
            return this.GetDataSet(CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// 使用MySqlBulkCopy写入数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tableName"></param>
        /// <param name="dbCon"></param>
        /// <param name="closedbCon"></param>
        /// <param name="fieldTerminator">写入文件时的分隔符(默认",")</param>
        public void WriteDataBySqlBulkCopy(DataTable dt, string tableName, DbConnection dbCon = null, bool closedbCon = true, string fieldTerminator = ",")
        {
            // Starts empty so the finally block can test it even when building the path fails.
            string filePath = string.Empty;
            try
            {
                // A fresh GUID file name in the common application data folder keeps separate
                // loads from writing to the same file.
                filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                      string.Format("{0}.csv", Guid.NewGuid().ToString()));
                CreateCSVfile(fieldTerminator, dt, filePath);
                if (dbCon != null)
                {
                    // A caller's connection must be a MySqlConnection. Any other type is rejected
                    // before loading starts.
                    MySqlConnection conn = dbCon as MySqlConnection;
                    if (conn == null)
                    {
                        throw new ArgumentNullException("DbConnection dbCon 类型错误");
                    }
                    try
                    {
                        if (conn.State != ConnectionState.Open)
                        {
                            conn.Open();
                        }
                        MySqlBulkLoader bulkCopy = new MySqlBulkLoader(conn);
                        bulkCopy.TableName = tableName;
                        bulkCopy.FieldTerminator = fieldTerminator;
                        // This terminator matches the lines CreateCSVfile ends with sw.NewLine,
                        // whose default is Environment.NewLine, on Windows.
                        bulkCopy.LineTerminator = "\r\n";
                        bulkCopy.FileName = filePath;
                        // The temporary file has no header line, so no lines are skipped.
                        bulkCopy.NumberOfLinesToSkip = 0;
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            // Columns are listed in DataTable order, which is the field order
                            // CreateCSVfile writes.
                            bulkCopy.Columns.Add(dt.Columns[i].ColumnName);
                        }
                        bulkCopy.Load();

                        // After a successful load, the caller's connection is closed only when
                        // closedbCon is true. On failure it is always closed.
                        if (closedbCon)
                        {
                            conn.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        conn.Close();
                        throw ex;
                    }
                }
                else
                {
                    // Without a caller connection, a pooled connection is used and then released,
                    // and closedbCon has no effect.
                    using (ConnectionBase connection = Manager.Pop())
                    {
                        MySqlBulkLoader bulkCopy = new MySqlBulkLoader(connection.InnerConnection as MySqlConnection);
                        bulkCopy.TableName = tableName;
                        bulkCopy.FieldTerminator = fieldTerminator;
                        bulkCopy.LineTerminator = "\r\n";
                        bulkCopy.FileName = filePath;
                        bulkCopy.NumberOfLinesToSkip = 0;

                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            bulkCopy.Columns.Add(dt.Columns[i].ColumnName);
                        }
                        bulkCopy.Load();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    // The temporary file is removed whether the load succeeded or failed.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Writes one line per row, with fields joined by fieldTerminator and no terminator after
        /// the last field, in the layout the bulk load above reads.
        /// </summary>
        private void CreateCSVfile(string fieldTerminator, DataTable dtable, string strFilePath)
        {
            //dtable为需要导出的datatable
            using (StreamWriter sw = new StreamWriter(strFilePath, false))
            {
                int ColCount = dtable.Columns.Count;
                foreach (DataRow dr in dtable.Rows)
                {
                    for (int i = 0; i < ColCount; i++)
                    {
                        // A DBNull is written as \N, which the bulk load reads as NULL. Backslashes,
                        // the terminator and line breaks in text are escaped with a backslash.
                        if (Convert.IsDBNull(dr[i]))
                        {
                            sw.Write("\\N");
                        }
                        else
                        {
                            if (dtable.Columns[i].DataType == typeof(DateTime))
                            {
                                // Dates are written as yyyy-MM-dd, so any time of day is dropped.
                                sw.Write(Convert.ToDateTime(dr[i]).ToString("yyyy-MM-dd"));
                            }
                            else
                            {
                                // Backslashes are doubled first so the escapes added afterwards
                                // are not doubled again. With terminator , the text a,b\c becomes
                                // a\,b\\c.
                                sw.Write(dr[i].ToString().Replace("\\", "\\\\").Replace(fieldTerminator, "\\" + fieldTerminator).Replace("\r", "\\r").Replace("\n", "\\n"));
                            }
                        }
                        if (i < ColCount - 1)
                        {
                            sw.Write(fieldTerminator);
                        }
                    }
                    sw.Write(sw.NewLine);
                }

                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        /// 使用MySqlBulkCopy写入数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fieldTerminator"></param>
        public bool WriteDataBySqlBulkCopy(string filePath, string fieldTerminator = ",")
        {
            // FileDataReader supplies the table name, the terminator and the column names. The
            // file itself is handed to MySqlBulkLoader by its path.
            using (FileDataReader fr = new FileDataReader(filePath, fieldTerminator))
            {
                using (ConnectionBase connection = Manager.Pop())
                {
                    MySqlBulkLoader bulkCopy = new MySqlBulkLoader(connection.InnerConnection as MySqlConnection);
                    bulkCopy.TableName = fr.TableName;
                    bulkCopy.FieldTerminator = fr.FieldTerminator;
                    bulkCopy.LineTerminator = "\r\n";
                    bulkCopy.FileName = filePath;
                    // The first two lines of the file are not loaded as data.
                    bulkCopy.NumberOfLinesToSkip = 2;
                    for (int i = 0; i < fr.Header.Length; i++)
                    {
                        // Columns are listed in the reader's Header order, so the file's fields
                        // must follow that order.
                        bulkCopy.Columns.Add(fr.Header[i]);
                    }
                    bulkCopy.Load();
                    // Returns true once Load completes. A failure comes out as an exception, never
                    // as false.
                    return true;
                }
            }
        }
    }
}
