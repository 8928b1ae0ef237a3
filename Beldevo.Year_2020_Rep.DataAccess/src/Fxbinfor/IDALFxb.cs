/*
 * Declares the data access for the analysis tables. It reads their rows for one DQDM or for a list
 * of them, copies and recalculates last year's data, deletes by table or by region, and runs SQL
 * text that the caller builds. The signatures fix no order of calls between the members.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model;
using IxvoLia.DataAccess.Fxbinfor;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbinfor
{
    /// <summary>
    /// Data access for the analysis tables (fxb), as its engine classes implement it.
    /// </summary>
    public interface IDALFxb
    {
        DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm);
        /// <summary>
        /// The single-line and multi-line reads come in pairs that differ only in taking one DQDM
        /// string or a List of them. The multi-line reads also take the xuhao rows to pick.
        /// </summary>
        DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list);
        DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao);
        DataTable SelectDataSingleLine(string tablename, string sql, string dqdm);
        DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao);
        /// <summary>
        /// Takes whole SQL statements and reports the outcome as a Boolean rather than returning
        /// rows.
        /// </summary>
        Boolean RunAsTransaction(List<string> lstSqls);
        DataTable SelectDelete();
        void DeleteData(string TableName);
        ObservableCollection<ModelFXBInfo> SelectNoF();
        ObservableCollection<ModelFXBInfo> Select();
        void DeleteAll(string DBName, string insql, string schooldif);
        void DeleteAll(string dqdm);
        /// <summary>
        /// FXBbegin defaults to 0, so callers that pass only six arguments still compile.
        /// </summary>
        void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0);
        bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm);
        bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm);
        DataTable SelectOne(string DBName, string dqdm, string sch = null);
        DataTable SelectFenXiBiaoTable();
        ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX);
        void Update(string sql);
        DataTable SelectTableNameDeTail();
        DataTable GetTableFXBInfo();
        bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm);
        bool InsertLastyear(string lastyearDbName, DataTable currentSettingDT, Dictionary<string, string> schooldifDbDictionary);
        bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list);
        /// <summary>
        /// This overload and SelectDataLine take lsjbdm as an int. CountDQDMAndLsjbdm,
        /// CountDqdmAndSchooldifAndLsjbdm and the bool UpdateLastyear take it as a string.
        /// </summary>
        DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao,int lsjbdm);
        DataTable SelectDataLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm);
        void UpdateLastyear(string tableName, string dqdm, string newDqdm);
        List<ModelFXBInfo> SelectByIsZhuBiao(int isZhuBiao);
        bool ExistRecord(string DBName, string dqdm);
        DataTable SelectZhuBiao();
        void Delete(string tableName, List<string> dqdmList);
        DataTable SelectDataMulLine(string tablename, string sql);
        void ResetF10_lastyearField15Field16(string curDqdm, string lastyearDBName);
        /// <summary>
        /// The xuhao rows come as a string array here and in CaculateF11_2_lastyear, not as the
        /// List&lt;string&gt; that the select methods take.
        /// </summary>
        void CaculateF11_1_lastyear(string curDqdm, string lastyearDBName, string schooldif, string[] xuhaoList);
        void CaculateF11_2_lastyear(string curDqdm, string lastyearDBName, string schooldif, string[] xuhaoList);
        void ExecuteFxbGenerateSql(string sql, int accountLevelnum);
        void ExecuteFxbLastYearDataGenerateSql(string sql, string lastYearDBName);
    }
}
