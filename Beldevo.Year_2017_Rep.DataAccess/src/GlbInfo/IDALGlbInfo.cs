/*
 * Declares the read operations each engine class must provide for these tables. They return
 * DataTables filtered by table name, region code, row number and level, supplementary data sets,
 * and table and indicator metadata as observable collections or DataTables.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Linq;
using IxvoLia.Model;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.DataAccess.GlbInfo
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALGlbInfo
    {
        /// <summary>
        /// The SelectDataTable overloads differ only in taking lsjbdm either as an int or as a
        /// condition string.
        /// </summary>
        DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition);
        /// <summary>
        /// Returns a DataTable and also hands back a reader and a count through out parameters.
        /// </summary>
        DataTable SelectDataTableAndDbDataReaderForDBF(string tableName, string dqdm, out DbDataReader dr, out int count);
        DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms, int levelNum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk);
        /// <summary>
        /// Follows the same pattern as SelectDataTable: an int lsjbdm here, a condition string in
        /// the next overload.
        /// </summary>
        DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm);
        DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, string lsjbdmCondition);
        /// <summary>
        /// Takes an array of region codes together with a set of string filters.
        /// </summary>
        DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms, int levelnum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk);
        ObservableCollection<ModelGLBInfo> GetGLBNames();
        ObservableCollection<ModelGLBInfo> GetDistinctGLBNames();
        ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName);
        ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao();
        ModelGLBInfo GetGlbInfo(string tablename);
        DataTable GetTableGLBInfo();
        /// <summary>
        /// Matches the int SelectDataTable overload but takes the database name first.
        /// </summary>
        DataTable SelectDataTableByDataBaseName(string dataBaseName, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
    }
}
