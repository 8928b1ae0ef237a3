/*
 * Supplies its base region view model with one page of regions and with the total count, both read
 * through IDALRegion and narrowed by SchoolDqdmHeadTwo, LevelNum and the fixed "regionfeitongji"
 * argument.
 */
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
namespace IxvoLia.View.dqdm
{
    public class RegionSelectorViewModel : DqdmViewModel_2015
    {
        public string SchoolDqdmHeadTwo { get; set; }

        protected override ObservableCollection<ModelRegionInfo> GetModelRegionInfo(int rowIndex, string strSortColumn, string strOrder)
        {
            ObservableCollection<ModelRegionInfo> regionInfos;

            IDALRegion dalRegin = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            // A search code, name or first character switches to the filtered query; with both
            // search fields empty, every region under the prefix is paged by rowIndex and
            // PageSize.
            if (!String.IsNullOrEmpty(this.SearchedDQDMOrDQMC) || !String.IsNullOrEmpty(this.SearchedFirstChar))
            {
                regionInfos = dalRegin.SelectDQDMOrDQMCOrFirstCharStartWith(this.SchoolDqdmHeadTwo, this.SearchedDQDMOrDQMC, this.SearchedFirstChar, rowIndex, this.PageSize, strSortColumn, strOrder, false, "regionfeitongji",
                    this.LevelNum);
            }
            else
            {
                regionInfos = dalRegin.SelectAll(this.SchoolDqdmHeadTwo, rowIndex, this.PageSize, strSortColumn, strOrder, false, "regionfeitongji", this.LevelNum);
            }
            return regionInfos;
        }

        protected override void GetRegionSourceCount()
        {
            IDALRegion dalRegin = DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            // If no IDALRegion resolves, RegionSourceCount keeps its previous value.
            if (dalRegin != null)
            {
                this.RegionSourceCount = dalRegin.Count(this.SchoolDqdmHeadTwo, this.SearchedDQDMOrDQMC, this.SearchedFirstChar, false, "regionfeitongji", this.LevelNum);
            }
        }
    }
}
