/*
 * Declares the operations each engine class must provide for this data set. They read DataTables
 * by table name, SQL text, region code and row-number lists, delete and insert rows, and run SQL
 * statements, some as a list in one call.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbinfor
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALFxb
    {
        DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm);
        /// <summary>
        /// The SelectDataSingleLine and SelectDataMulLine overloads differ in taking either a list
        /// of dqdm values or a single one.
        /// </summary>
        DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list);
        DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao);
        DataTable SelectDataSingleLine(string tablename, string sql, string dqdm);
        DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao);
        /// <summary>
        /// Takes the statements as a list and reports the outcome only as a bool.
        /// </summary>
        bool RunAsTransaction(List<string> lstSqls);
        DataTable SelectDelete();
        void DeleteData(string TableName);
        ObservableCollection<ModelFXBInfo> SelectNoF();
        ObservableCollection<ModelFXBInfo> Select();
        void DeleteAll(string DBName, string insql, string schooldif);
        void DeleteAll(string dqdm);
        /// <summary>
        /// FXBbegin is 0 when the caller leaves it out.
        /// </summary>
        void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0);
        bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm);
        bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm);
        /// <summary>
        /// sch is optional and defaults to null.
        /// </summary>
        DataTable SelectOne(string DBName, string dqdm, string sch = null);
        DataTable SelectFenXiBiaoTable();
        ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX);
        void Update(string sql);
        DataTable SelectTableNameDeTail();
        DataTable GetTableFXBInfo();
        bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm);
        /// <summary>
        /// Takes the current settings as a DataTable and a string-to-string dictionary keyed by
        /// schooldif.
        /// </summary>
        bool InsertLastyear(string lastyearDbName, DataTable currentSettingDT, Dictionary<string, string> schooldifDbDictionary);
        bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list);
        /// <summary>
        /// Adds an int lsjbdm to the single-dqdm overload, whereas SelectLastYearFxbByLsjbdm takes
        /// lsjbdm as a string.
        /// </summary>
        DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm);
        DataTable SelectDataLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm);
        /// <summary>
        /// Shares its name with the bool-returning UpdateLastyear, but this overload returns
        /// nothing and takes a second region code, newDqdm.
        /// </summary>
        void UpdateLastyear(string tableName, string dqdm, string newDqdm);
        List<ModelFXBInfo> SelectByIsZhuBiao(int isZhuBiao);
        bool ExistRecord(string DBName, string dqdm);
        DataTable SelectZhuBiao();
    }
}
