/*
 * Declares the operations on ModelFXBInfo tables and their rows that callers use without knowing
 * which database is in use. These cover listing tables, testing and reading rows by dqdm with
 * optional schooldif and lsjbdm filters, deleting rows, copying last year's rows, running
 * caller-built SQL, and reading single-line or multi-line data.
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

namespace IxvoLia.DataAccess.Fxbinfor
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALFxb
    {
        void DeleteData(string TableName);
        ObservableCollection<ModelFXBInfo> SelectNoF();
        ObservableCollection<ModelFXBInfo> Select();
        /// <summary>
        /// Two SelectAll overloads: this one has no arguments, while the later one limits the
        /// result to a list of table names.
        /// </summary>
        ObservableCollection<ModelFXBInfo> SelectAll();
        void DeleteAll(string DBName, string insql,string schooldif);
        void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0);
        /// <summary>
        /// The four Count methods return bool, not a number, and differ only in which of dqdm,
        /// schooldif and lsjbdm they filter on within DBName.
        /// </summary>
        bool CountDQDM(string DBName, string dqdm);
        bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm);
        bool CountDqdmAndSchooldif(string DBName, string dqdm,string schooldif);
        bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif,string lsjbdm);
        DataTable SelectOne(string DBName ,string dqdm,string sch=null);
        DataTable SelectFenXiBiaoTable();
        void DeleteFXB(string DBName, string dqdm, string Schooldif=null);
        ObservableCollection<ModelFXBInfo> SelectAll(List<string> tablenames);
        ModelFXBInfo GetFxbInfo(string tablename);
        ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX);
        /// <summary>
        /// Update and RunAsTransaction take SQL text built by the caller; RunAsTransaction takes a
        /// list of statements and reports success as a bool.
        /// </summary>
        void Update(string sql);
        DataTable SelectTableNameDeTail();
        DataTable GetTableFXBInfo();
        bool RunAsTransaction (List<string> lstSqls);
        bool JudgePreFxbneedZb();
        DataTable SelectDelete();
        DataTable SelectLastYearFxb(string tablename, string dqdm, string schooldif);
        DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm);
        bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm);
        bool InsertLastyear(string lastyear_16, DataTable currentSettingDT, Dictionary<string, string> schooldifdb_14);
        bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list);
        /// <summary>
        /// The SelectDataSingleLine and SelectDataMulLine overloads come in three pairs, keyed by
        /// dqdm plus an int lsjbdm, by dqdm alone, or by a list of dqdm values; the MulLine forms
        /// also take a list of xuhao.
        /// </summary>
        DataTable SelectDataSingleLine(string tablename, string sql, string dqdm, int lsjbdm);
        DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm);
        DataTable SelectDataSingleLine(string tablename, string sql, string dqdm);
        DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao);
        DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list);
        DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao);
    }
}
