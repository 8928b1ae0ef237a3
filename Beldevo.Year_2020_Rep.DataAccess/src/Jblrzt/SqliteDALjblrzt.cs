/*
 * Implements IJblrztDataAccess without reading or writing any data store: each method returns a
 * fixed value regardless of its arguments. Counts come back as zero, list and dictionary lookups
 * as null, updates as false, and the school lookup as a new empty collection.
 */
using System.Collections.Generic;
using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Data.SQLite;
namespace Beldevo.Year_2020_Rep.DataAccess.Jblrzt
{
    /// <summary>
    /// 基本信息认证
    /// </summary>
    public class SqliteDALJblrzt: IJblrztDataAccess
    {
        public int GetCount(string pDqdm, bool pIsRegion, int pType)
        {
            return 0;
        }

        public Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion)
        {
            // Callers get null here rather than an empty dictionary, so they must check before
            // indexing or enumerating.
            return null;
        }

        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder)
        {
            return null;
        }

        public bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo)
        {
            return false;
        }

        public bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            return false;
        }

        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfosByZDYschoolnodata(string pDqdm, string pSortColumn, string pSortOrder)
        {
            // Unlike GetModelJbluztInfos, this returns a fresh empty collection, so a caller can
            // bind or enumerate it without a null check.
            return new ObservableCollection<ModelJBLUZTinfo>();
        }

        public int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm)
        {
            return 0;
        }
    }
}
