/*
 * Declares the GLB table reads each database class supplies: DataTable queries by table name,
 * region code, lsjbdm and level numbers, plus ModelGLBInfo and ModelGLBIndicator collections for
 * choosing tables and indicators.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Beldevo.Model._2015;
using IxvoLia.Model;

namespace Beldevo.DataAccess.GlbInfo
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALGlbInfo
    {
        DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        DataTable SelectDataTableForDBF(string tableName, string dqdm, int lsjbdm);
        /// <summary>
        /// Takes an array of region codes and no levelNum, where SelectDataTable takes one dqdm.
        /// </summary>
        DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm);
        DataTable SelectBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm);
        DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm);
        /// <summary>
        /// Like SelectDataTableForXZHZ, takes the region codes as an array rather than one dqdm.
        /// </summary>
        DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm);
        ObservableCollection<ModelGLBInfo> GetGLBNames();
        ObservableCollection<ModelGLBInfo> GetDistinctGLBNames();
        ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName);
        ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao();
        ModelGLBInfo GetGlbInfo(string tablename);
        DataTable GetTableGLBInfo();
    }
}
