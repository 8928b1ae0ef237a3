/*
 * Declares the query, scalar, transaction and bulk-load calls that each engine helper offers to
 * the data layer. Several calls have one overload that takes a connection from Manager and one
 * that runs on a caller's DbConnection, and ExecuteNonQuery also has one bound to a DbTransaction.
 * The string-only overloads run the text as CommandType.Text with no parameters.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    /// <summary>
    /// The database helper that DALResolver binds for each DataBaseOptions (MySqlHelper,
    /// SQLServerHepler, SqliteHelper) and SqlHelper.DataBaseHelper hands out: the members its
    /// implementations share and the callers use.
    /// </summary>
    public interface IDataBaseHelper
    {
        /// <summary>
        /// Must be set before any overload that takes no connection or transaction, because the
        /// implementations shown get their connection from Manager.Pop().
        /// </summary>
        ConnectionManager Manager { get; set; }
        int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(string cmdText);
        DbDataReader ExecuteReader(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DbDataReader ExecuteReader(string cmdText);
        DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataTable GetDataTable(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataTable GetDataTable(string cmdText);
        DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataSet GetDataSet(string cmdText);
        object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        object ExecuteScalar(string cmdText);
        T ExecuteScalar<T>(string cmdText);
        /// <summary>
        /// Runs each text with the parameter array at the same index inside one transaction. In the
        /// implementations shown, a parameter list whose count differs from the text count is
        /// ignored, and every text then runs without parameters.
        /// </summary>
        bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses);
        /// <summary>
        /// Commits only when every statement affects at least one row. Otherwise it rolls
        /// everything back and returns false.
        /// </summary>
        bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses);
        /// <summary>
        /// Writes the DataTable's rows into tableName. A null dbCon means a pooled connection is
        /// used, and closedbCon controls whether a connection the method used is closed afterwards.
        /// </summary>
        void WriteDataBySqlBulkCopy(DataTable dt, string tableName, DbConnection dbCon = null, bool closedbCon = true, string fieldTerminator = ",");
        bool WriteDataBySqlBulkCopy(string filePath, string fieldTerminator = ",");
    }
}
