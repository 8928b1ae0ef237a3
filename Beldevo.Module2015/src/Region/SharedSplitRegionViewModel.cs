/*
 * Reads region pages and counts from the regionfeitongji table instead of RegionInfo, scoped by
 * SchoolDqdmHeadTwo instead of the default code, and always passes false for the global flag. Both
 * query overrides change together, so the total and the pages stay consistent, while searching,
 * validation and export are inherited unchanged.
 */
using IxvoLia.BusinessRelatedControl;
using Beldevo.Common;
using Beldevo.Common.Validation;
using IxvoLia.CustomControl;
using Beldevo.DataAccess;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.Region;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// 供公检查分地区使用
    /// </summary>
    public class SharedSplitRegionViewModel : RegionCodeViewModel
    {
        /// <summary>
        /// Must be set before LoadData or a search, since both overrides read it as the code scope;
        /// inherited validation, search checks and exports still use DefaultDQDM.
        /// </summary>
        public string SchoolDqdmHeadTwo { get; set; }
        protected override ObservableCollection<ModelRegionInfo> GetModelRegionInfo(int rowIndex, string strSortColumn, string strOrder)
        {
           
                ObservableCollection<ModelRegionInfo> lstModelRegionInfo=null;
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (!string.IsNullOrEmpty(SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(this.SearchedFirstChar))
            {
                lstModelRegionInfo = dalRegion.SelectDQDMOrDQMCOrFirstCharStartWith(SchoolDqdmHeadTwo, SearchedDQDMOrDQMC, this.SearchedFirstChar, rowIndex, PageSize, strSortColumn, strOrder, false, "regionfeitongji", LevelNum);

            }
            else
            {
                lstModelRegionInfo = dalRegion.SelectAll(SchoolDqdmHeadTwo, rowIndex, PageSize, strSortColumn, strOrder, false, "regionfeitongji", LevelNum);
            }
            return lstModelRegionInfo;
        }

        /// <summary>
        /// 查询地区总数的数量
        /// </summary>
        protected override void GetRegionSourceCount()
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion != null)
            { this.RegionSourceCount = dalRegion.Count(this.SchoolDqdmHeadTwo, this.SearchedDQDMOrDQMC, this.SearchedFirstChar, false, "regionfeitongji", LevelNum); }
        }


    }
}
