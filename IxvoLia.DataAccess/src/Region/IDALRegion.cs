/*
 * Declares the region lookups that callers use. It covers counts and paged selects filtered by
 * code, name or first character, and lookups of a single region, its name, its level and its
 * parent and child codes. It also covers inserting a row within a transaction and copying regions
 * into another database. Many members take a global flag, and several take an optional table or
 * dataset name.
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

namespace IxvoLia.DataAccess.Region
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALRegion
    {
        /// <summary>
        /// Here levelnum defaults to -1, the same default used by the other Count overload,
        /// SelectAll and SelectDQDMOrDQMCOrFirstCharStartWith.
        /// </summary>
        int Count(string dqdm, bool global, int levelnum = -1);
        int CountImport(string dqdm, bool global);
        /// <summary>
        /// This overload adds a default code, a code-or-name search and a first-character search.
        /// Its table name defaults to "RegionInfo".
        /// </summary>
        int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar , bool global, string tableName = "RegionInfo", int levelnum=-1);
        DataTable SelectAllDataTable(string dqdm, bool global);
        DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber);
        DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global);
        /// <summary>
        /// index and length pick the page, while sortColumn and order set its ordering. Unlike
        /// Count, tableName has no default here.
        /// </summary>
        ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM ,string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum=-1);
        ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum=-1);
        List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false);
        ModelRegionInfo Select(string dqdm,bool global=false, string tablename = "regioninfo", string datasetName="");
        ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "");
        List<ModelRegionInfo> SelectAllByDQDM(string dqdm);
        List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm);
        DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false);
        DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel);
        DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null);
        int GetLevelNum(string dqdm, bool global = false);
        string SelectDQMC(string dqdm);
        Dictionary<string, string> FuzzyQueryDQMC(string dqdm);
        string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc);
        /// <summary>
        /// The two SelectDQDM overloads differ only by the extra strdqdm argument.
        /// </summary>
        string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm);
        string SelectDQDM(string dqmc, string ShiJidqdm);
        bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "");
        /// <summary>
        /// One CopyInto overload defaults regionTableName to "regioninfo". The other requires it
        /// and also takes an int index.
        /// </summary>
        void CopyInto(string TargetDBName, string dqdm, string regionTableName="regioninfo");
        void CopyInto(string TargetDBName, string dqdm, string regionTableName,int index);
        ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum);
        DataTable SelectBydqdmlevel(string dqdm, int levelnum);
        /// <summary>
        /// SelectDQBS accepts either a list of codes or a single code.
        /// </summary>
        DataTable SelectDQBS(List<string> dqdms);
        DataTable SelectDQBS(string dqdm);
        System.Xml.Linq.XElement SelectAllRegionclassificationinfo();
        List<ModelRegionInfo> SelectAllByDQMC(string dqmc);
    }
}
