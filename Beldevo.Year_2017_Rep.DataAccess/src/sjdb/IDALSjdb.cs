/*
 * Contract for a paged DataTable of valid units and its count, with matching filters.
 */
using System.Collections.Generic;
using System.Data;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.sjdb
{
    public interface IDALSjdb
    {

        /// <summary>
        /// Count below takes these filters minus pageNo and pageSize.
        /// </summary>
        DataTable GetValidDW(string dqdm, List<Model._2015.ModelDBInfo> modelDBInfoList, string lastDB, int pageNo, int pageSize, bool isGaoxiao, string curentDB);
        int GetValidDWCount(string dqdm, List<Model._2015.ModelDBInfo> modelDBInfoList, string lastDB, bool isGaoxiao, string curentDB);

    }
}
