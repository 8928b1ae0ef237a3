/*
 * Fulfils IDALJblrzt for SQLite without touching any database: every member returns a fixed value,
 * so counts are 0, updates report false, and lists come back empty or null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using IxvoLia.Model.Enums;

namespace Beldevo.Year_2017_Rep.DataAccess.Jblrzt
{
    public class SqliteDALJblrzt : IDALJblrzt
    {
        public int GetCount(string pDqdm, bool pIsRegion, int pType)
        {
            return 0;
        }

        /// <summary>
        /// Returns null rather than an empty dictionary, so callers reading counts per type must
        /// check for null before indexing.
        /// </summary>
        public Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion)
        {
            return null;
        }

        /// <summary>
        /// Returns null here, while GetModelJbluztInfosByZDYschoolnodata returns an empty
        /// collection, so callers must handle both shapes.
        /// </summary>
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
            return new ObservableCollection<ModelJBLUZTinfo>();
        }

        public int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm)
        {
            return 0;
        }
    }
}
