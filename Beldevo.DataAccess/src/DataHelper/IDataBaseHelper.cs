/*
 * Declares the SQL execution helper that MySqlDALAccountdbs reaches through
 * SqlHelper.DataBaseHelper. Most members come in overloads that either take a caller's
 * DbConnection or DbTransaction, or take only the command type, text and parameters.
 * MySqlDALAccountdbs uses the forms without a connection.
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
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDataBaseHelper
    {
        /// <summary>
        /// Typed as ConnectionManager, the class whose Instance YearStart sets to the account
        /// database and switches for each year.
        /// </summary>
        ConnectionManager Manager { get; set; }
        object ExecuteScalar(string cmdText);
        /// <summary>
        /// MySqlDALAccountdbs compares this count with zero, so its InsertOrUpdate,
        /// UpdateToUnselect and Delete return false when no row was affected.
        /// </summary>
        int ExecuteNonQuery(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(DbConnection connection, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(DbTransaction trans, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DbDataReader ExecuteReader(System.Data.Common.DbConnection conn, System.Data.CommandType cmdType, string cmdText, params System.Data.Common.DbParameter[] commandParameters);
        DataTable GetDataTable(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataTable GetDataTable(DbConnection conn, System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataSet GetDataSet(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        object ExecuteScalar(System.Data.CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        object ExecuteScalar(DbConnection connection, System.Data.CommandType cmdType, string cmdText, params System.Data.Common.DbParameter[] commandParameters);
        bool ExecuteTransaction(List<string> cmdTextes, List<System.Data.Common.DbParameter[]> commandParameterses);
        bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses);
        /// <summary>
        /// The generic form lets the caller name the result type; the other ExecuteScalar overloads
        /// return object.
        /// </summary>
        T ExecuteScalar<T>(string cmdText);
        int ExecuteNonQuery(string cmdText);
        DataTable GetDataTable(string cmdText);
        /// <summary>
        /// MySqlDALAccountdbs.Select disposes the returned reader in a using block, so whoever
        /// calls this overload owns the reader.
        /// </summary>
        DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DbDataReader ExecuteReader(string cmdText);
        DataSet GetDataSet(string cmdText);
    }
}
