/*
 * Declares counts, paged lists and updates of ModelJBLUZTinfo records for a region code, narrowed
 * by pIsRegion and pType.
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

namespace IxvoLia.DataAccess.Jblrzt
{
    /// <summary>
    /// The service that DALResolver binds for each DataBaseOptions: the members its implementations share.
    /// </summary>
    public interface IDALJblrzt
    {
        int GetCount(string pDqdm, bool pIsRegion, int pType);
        Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion);
        /// <summary>
        /// Paging is by start index and count, with the sort column and sort order passed as
        /// strings.
        /// </summary>
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder);
        int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm);
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfosByZDYschoolnodata(string pDqdm, string pSortColumn, string pSortOrder);
        bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo);
        /// <summary>
        /// The array of code lists defaults to null; the bool reports success.
        /// </summary>
        bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null);
    }
}
