using System.Collections.Generic;
using System.Data;
using Beldevo.Year_2017_Rep.Model._2015;

namespace Beldevo.Year_2020_Rep.DataAccess.sjdb
{
    /// <summary>
    /// GetValidDW returns one page of units and GetValidDWCount the total for the same filters;
    /// pass identical dqdm, database list, lastDB, isGaoxiao and curentDB to both so the page count
    /// matches the rows.
    /// </summary>
    public interface IDALSjdb
    {
        /// <summary>
        /// 获取集合中某个有效数据表的指定单位的信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="modelDBInfoList">数据库集合</param>
        /// <param name="lastDB">上一个数据库</param>
        /// <param name="pageNo">页码</param>
        /// <param name="pageSize">每页显示行数</param>
        /// <param name="isGaoxiao">是否为高校</param>
        /// <param name="curentDB">当前数据库</param>
        /// <returns>一行中包含7个字段：数据库编码，年度，地区代码，单位代码，单位名称，是否高校，IsUsed</returns>
        DataTable GetValidDW(string dqdm, List<ModelDBInfo> modelDBInfoList, string lastDB, int pageNo, int pageSize, bool isGaoxiao, string curentDB);

        /// <summary>
        /// 获取集合中某个有效数据表的指定单位的信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="modelDBInfoList">数据库集合</param>
        /// <param name="lastDB">上一个数据库</param>
        /// <param name="isGaoxiao">是否为高校</param>
        /// <param name="curentDB">当前使用的数据库名称</param>
        /// <returns>总的结果行数</returns>
        int GetValidDWCount(string dqdm, List<ModelDBInfo> modelDBInfoList, string lastDB, bool isGaoxiao, string curentDB);

    }
}
