/*
 * Declares the report-state queries over schools and regions: counts, counts grouped by state,
 * paged detail rows, a single-row replace and a batch update. pDqdm is a region code prefix, where
 * "00" means all regions. pIsRegion picks region or school rows, and pType picks the state filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using log4net;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.DataAccess.Helper;
using MySql.Data.MySqlClient;
using Beldevo.Model.Enums;

namespace Beldevo.DataAccess.Jblrzt
{
    /// <summary>
    /// The data-access contract that DALResolver binds per database; its members are the ones the
    /// implementing classes share.
    /// </summary>
    public interface IDALJblrzt
    {
        int GetCount(string pDqdm,bool pIsRegion,int pType);
        Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion);
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder);
        bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo);
        /// <summary>
        /// When pCodeLst is given, it supplies the school codes and their matching region codes in
        /// place of the lookup.
        /// </summary>
        bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null);
    }
}
