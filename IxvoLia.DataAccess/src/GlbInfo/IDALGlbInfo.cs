/*
 * Declares reads of GLB tables: row data by dqdm, row number, level and lsjbdm; DBF and XZHZ
 * variants, the latter taking region arrays plus school and school-category code strings;
 * supplementary data; and lists of GLB names, indicators and table information.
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

namespace IxvoLia.DataAccess.GlbInfo
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALGlbInfo
    {
        DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        /// <summary>
        /// Takes the same parameters as SelectDataTable with a database name in front, so the read
        /// can target a named database.
        /// </summary>
        DataTable SelectDataTableByDataBaseName(string dataBaseName, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm);
        /// <summary>
        /// Two overloads, with and without lsjbdm.
        /// </summary>
        DataTable SelectDataTableForDBF(string tableName, string dqdm, int lsjbdm);
        DataTable SelectDataTableForDBF(string tableName, string dqdm);
        DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms);
        DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm);
        DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms);
        ObservableCollection<ModelGLBInfo> GetGLBNames();
        ObservableCollection<ModelGLBInfo> GetDistinctGLBNames();
        ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName);
        ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao();
        ModelGLBInfo GetGlbInfo(string tablename);
        DataTable GetTableGLBInfo();
    }
}
