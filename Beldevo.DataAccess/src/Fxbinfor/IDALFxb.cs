/*
 * Declares the reads and writes on the Fxb tables that each database class supplies. Reads return
 * DataTable rows or ObservableCollection<ModelFXBInfo>, and several writes take table names,
 * region codes or raw SQL text from the caller. Callers of the resolved instance see only these
 * members, so a member added here must be implemented by every class that implements IDALFxb.
 */
using Beldevo.Common;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Beldevo.DataAccess.Fxbinfor
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALFxb
    {
        DataTable SelectLastYearFxb(string tablename,string dqdm,string schooldif);
        /// <summary>
        /// The two SelectDataSingleLine overloads and the two SelectDataMulLine overloads differ
        /// only in taking a list of dqdm codes or a single one; the MulLine forms also take a list
        /// of xuhao.
        /// </summary>
        DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list);
        DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao);
        DataTable SelectDataSingleLine(string tablename, string sql,string dqdm);
        DataTable SelectDataMulLine(string tablename, string sql,string dqdm,List<string> xuhao);
        bool RunAsTransaction(List<string> lstSqls);
        bool JudgePreFxbneedZb();
        DataTable SelectDelete();
        void DeleteData(string TableName);
        ObservableCollection<ModelFXBInfo> SelectNoF();
        ObservableCollection<ModelFXBInfo> Select();
        ObservableCollection<ModelFXBInfo> SelectAll();
        void DeleteAll(string DBName, string insql, string schooldif);
        /// <summary>
        /// FXBbegin is optional and defaults to 0; C# writes defaults in at each call site, so a
        /// new default only takes effect where callers are recompiled.
        /// </summary>
        void InsertAll(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0);
        bool CountDQDM(string DBName, string dqdm);
        bool CountDqdmAndSchooldif(string DBName, string dqdm, string schooldif);
        DataTable SelectOne(string DBName, string dqdm, string sch = null);
        DataTable SelectFenXiBiaoTable();
        void DeleteFXB(string DBName, string dqdm, string Schooldif = null);
        ObservableCollection<ModelFXBInfo> SelectAll(List<string> tablenames);
        ModelFXBInfo GetFxbInfo(string tablename);
        ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX);
        void Update(string sql);
        DataTable SelectTableNameDeTail();
        DataTable GetTableFXBInfo();
    }
}
