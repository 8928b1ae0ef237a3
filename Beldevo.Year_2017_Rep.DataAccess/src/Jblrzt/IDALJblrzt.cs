/*
 * Declares the query and update contract that each engine class fulfils for ModelJBLUZTinfo rows
 * scoped by pDqdm. It covers counts, paged and sorted lists, a count-and-list pair for the
 * ZDYschoolnodata case, and single or batch updates reported as bool.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Text;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.DataAccess.Helper;
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.Jblrzt
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALJblrzt
    {
        int GetCount(string pDqdm, bool pIsRegion, int pType);
        Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion);
        /// <summary>
        /// Paging and sorting arrive as separate values: pStartIndex and pCount pick the slice, and
        /// pSortColumn and pSortOrder are passed as plain strings.
        /// </summary>
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder);
        int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm);
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfosByZDYschoolnodata(string pDqdm, string pSortColumn, string pSortOrder);
        bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo);
        /// <summary>
        /// pCodeLst is optional and defaults to null.
        /// </summary>
        bool BatchUpdateModelJbluztInfo(string pDqdm,int pType, string pNullDesc, List<string>[] pCodeLst = null);
    }
}
