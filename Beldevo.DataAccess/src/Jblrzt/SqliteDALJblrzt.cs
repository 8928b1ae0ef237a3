/*
 * Implements IDALJblrzt for SQLite by returning fixed results without reading or writing any data:
 * counts come back as 0, lookups as null and updates as false, whatever arguments are passed.
 */
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Beldevo.DataAccess.Jblrzt
{
    /// <summary>
    /// SQLite数据库访问类 -> 吉报零入职情况
    /// </summary>
    public class SqliteDALJblrzt : IDALJblrzt
    {
        /// <summary>
        /// 获取总数据数量
        /// </summary>
        public int GetCount(string pDqdm, bool pIsRegion, int pType)
        {
            // Always 0, so a caller sees an empty total for any region code, region flag or type.
            return 0;
        }

        /// <summary>
        /// 获取各类型数据总数量
        /// </summary>
        public Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion)
        {
            // Null rather than an empty dictionary, so callers must check for null before reading
            // per-type counts.
            return null;
        }

        /// <summary>
        /// 分页查询吉报零入职情况基本信息
        /// </summary>
        public ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder)
        {
            return null;
        }

        /// <summary>
        /// 更新吉报零入职情况基本信息
        /// </summary>
        public bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo)
        {
            return false;
        }

        /// <summary>
        /// 批量更新吉报零入职情况基本信息
        /// </summary>
        public bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null)
        {
            return false;
        }
    }
}
