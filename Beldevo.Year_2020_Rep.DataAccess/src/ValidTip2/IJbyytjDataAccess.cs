/*
 * Declares queries over the reason-statistics records, where each result row is a Year_2017
 * ModelJbyytj reached through the alias ValidTipModel. Paged selects take nIndex and perPageCount
 * and return the full match total through out totalCount, so one call yields both a page and the
 * count. The Excel and Select-All variants drop paging and take an optional min and max ZengJian
 * range instead. The GetCount methods return a long and also take lastYearDataBase.
 */
using System.Collections.ObjectModel;
using IxvoLia.Model;
using ValidTipModel = Beldevo.Year_2017_Rep.Model.ModelJbyytj;

namespace Beldevo.Year_2020_Rep.DataAccess.ValidTip2
{
    /// <summary>
    /// 描述: 根据关键字查询该原因统计表数据
    /// </summary>
    public interface IJbyytjDataAccess
    {
        /// <summary>
        /// Keyed by jbdm and zhibiao, with region, change and name filters for xxlbmc, lsgxmc and
        /// cxflmc.
        /// </summary>
        ObservableCollection<ValidTipModel> Select(string jbdm, string zhibiao, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount);

        System.Data.DataTable SelectForExcel(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        /// <summary>
        /// Region-node variant keyed by jtables and zhibiaoMC instead of jbdm and zhibiao.
        /// </summary>
        ObservableCollection<ValidTipModel> SelectRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount);

        /// <summary>
        /// School-node variant: it takes dwmc and drops the xxlbmc, lsgxmc and cxflmc filters.
        /// </summary>
        ObservableCollection<ValidTipModel> SelectSchoolNodeStatisticByDqdm(string dwmc, string jtables, string zhibiaoMC, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount);

        System.Data.DataTable SelectForExcelRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        System.Data.DataTable SelectForExcelSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
        /// <summary>
        /// Returns every match within the range, with no paging and no total.
        /// </summary>
        ObservableCollection<ValidTipModel> SelectAllStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);

        /// <summary>
        /// Count for the index-keyed queries. It adds lastYearDataBase, which the paged selects do
        /// not take.
        /// </summary>
        long GetCountRegionNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);

        long GetCountSchoolNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);

        long GetCountRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);

        long GetCountSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase);

        /// <summary>
        /// Unpaged counterpart of SelectSchoolNodeStatisticByDqdm, filtered by the ZengJian range
        /// instead.
        /// </summary>
        ObservableCollection<ValidTipModel> SelectAllSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);

        ObservableCollection<ValidTipModel> SelectAllRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue);
    }
}
