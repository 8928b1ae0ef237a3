/*
 * Declares the ModelJbyytj query contract that each engine class fulfils, grouped in three scopes:
 * by index (jbdm with zhibiaoDM), by region node (dqdm) and by school node (dwdm). Each scope
 * comes in four forms: a paged collection with a total returned through an out parameter, an
 * unpaged collection, a long count, and a DataTable for Excel export. Every member takes the
 * changeType and changeReason pair. The unpaged, count and export forms add nullable
 * minZengJianValue and maxZengJianValue, and the counts also take lastYearDataBase.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.Jbyytj
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALJbyytj
    {
        /// <summary>
        /// nIndex and perPageCount select the page, and totalCount is set through the out
        /// parameter, so a caller gets one page and a total from a single call.
        /// </summary>
        ObservableCollection<ModelJbyytj> Select(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount);
        /// <summary>
        /// Unlike Select, this unpaged form filters on dwdm instead of dqdm and adds the nullable
        /// min and max bounds.
        /// </summary>
        ObservableCollection<ModelJbyytj> SelectAllStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        /// <summary>
        /// The index scope has two count forms, this one filtered by dqdm and the next by dwdm, and
        /// each also takes lastYearDataBase.
        /// </summary>
        long GetCountRegionNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);
        long GetCountSchoolNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);
        DataTable SelectForExcel(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        /// <summary>
        /// The region and school scopes take jtables and zhibiaoMC where the index scope takes jbdm
        /// and zhibiaoDM.
        /// </summary>
        ObservableCollection<ModelJbyytj> SelectRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount);
        /// <summary>
        /// The school-node forms take dwdm but none of the xxlbmc, lsgxmc or cxflmc filters that
        /// the region-node forms take.
        /// </summary>
        ObservableCollection<ModelJbyytj> SelectSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount);
        DataTable SelectForExcelRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        DataTable SelectForExcelSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        long GetCountRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);
        long GetCountSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);
        ObservableCollection<ModelJbyytj> SelectAllSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        ObservableCollection<ModelJbyytj> SelectAllRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
    }
}
