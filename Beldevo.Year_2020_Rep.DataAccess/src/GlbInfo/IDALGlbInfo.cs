/*
 * Declares the data access for the summary tables. It covers their rows and supplementary data for
 * one region or several, their names and indicators, and variants for all data and for DBF export.
 */
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.GlbInfo
{
    /// <summary>
    /// Data access for the summary tables (glb), as its engine classes implement it.
    /// </summary>
    public interface IDALGlbInfo
    {
        /// <summary>
        /// Each row query has one twin that takes lsjbdm as an int and another that takes
        /// lsjbdmCondition as a string. The same split runs through GetBuChongZiLiao and
        /// SelectDataTableForAllData.
        /// </summary>
        DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition);
        DataTable SelectDataTableByDataBaseName(string dataBaseName, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        /// <summary>
        /// The reader and the row count come back through out parameters, so disposing the reader
        /// is left to the caller.
        /// </summary>
        System.Data.DataTable SelectDataTableAndDbDataReaderForDBF(string tableName, string dqdm, out System.Data.Common.DbDataReader dr, out int count);
        /// <summary>
        /// The XZHZ variants take an array of DQDM codes and the filters as separate strings in a
        /// fixed order. Arguments must line up position by position with the matching
        /// GetXZHZBuChongZiLiao.
        /// </summary>
        System.Data.DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms, int levelNum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk);
        DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm);
        DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, string lsjbdmCondition);
        DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms, int levelnum, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk);
        ObservableCollection<ModelGLBInfo> GetGLBNames();
        ObservableCollection<ModelGLBInfo> GetDistinctGLBNames();
        ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName);
        ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao();
        ModelGLBInfo GetGlbInfo(string tablename);
        System.Data.DataTable GetTableGLBInfo();
        System.Data.DataTable SelectDataTableForAllData(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        System.Data.DataTable GetBuChongZiLiaoForAllData(string tableName, string dqdm, int levelNum, int lsjbdm);
        System.Data.DataTable SelectDataTableForAllData(string tableName, string dqdm, int rowNum, int levelNum, string lsjbdmCondition);
        System.Data.DataTable SelectDataTableAndDbDataReaderForDBFAllData(string tableName, string dqdm, out System.Data.Common.DbDataReader dr, out int count);
    }
}
