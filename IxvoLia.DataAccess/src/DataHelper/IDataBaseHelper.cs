/*
 * Signatures for the shared database helper. Each kind of call (non-query, reader, DataTable,
 * DataSet, scalar) has an overload without a connection, one on a caller's DbConnection, and, for
 * non-queries, one inside a caller's DbTransaction. There are also short forms that take only SQL
 * text. CreateParameter builds parameters without naming a provider type, as both controllers do.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using Beldevo.Model;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.DataAccess.DataHelper
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDataBaseHelper
    {
        int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        /// <summary>
        /// A returned DbDataReader belongs to the caller, who must dispose it, as SqliteDALCxfldm
        /// does with using.
        /// </summary>
        DbDataReader ExecuteReader(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataTable GetDataTable(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataTable GetDataTable(DbConnection conn, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DataSet GetDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        object ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        /// <summary>
        /// Both transaction forms take the statements as a list of texts, with the parameter arrays
        /// as a second list. That list is optional here and required in the each-success form.
        /// </summary>
        bool ExecuteTransaction(List<string> cmdTextes, List<DbParameter[]> commandParameterses = null);
        bool ExecuteTransactionEachSuccess(List<string> cmdTextes, List<DbParameter[]> commandParameterses);
        /// <summary>
        /// Manager can be set, so the ConnectionManager behind the calls can be replaced at run
        /// time.
        /// </summary>
        ConnectionManager Manager { get; set; }
        object ExecuteScalar(string cmdText);
        /// <summary>
        /// This form returns the scalar already typed as T instead of as object.
        /// </summary>
        T ExecuteScalar<T>(string cmdText);
        int ExecuteNonQuery(string cmdText);
        DataTable GetDataTable(string cmdText);
        DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters);
        DbDataReader ExecuteReader(string cmdText);
        System.Data.DataSet GetDataSet(string cmdText);
        /// <summary>
        /// Bulk write from a DataTable into tableName. dbCon is optional, closedbCon defaults to
        /// true, and fieldTerminator defaults to a comma.
        /// </summary>
        void WriteDataBySqlBulkCopy(DataTable dt, string tableName, DbConnection dbCon = null, bool closedbCon = true, string fieldTerminator = ",");
        /// <summary>
        /// This form reads a file and returns a bool. It takes no table name.
        /// </summary>
        bool WriteDataBySqlBulkCopy(string filePath, string fieldTerminator = ",");
        DbParameter CreateParameter(string name, object value);
    }
}
