/*
 * Supplies one page of regions, and their total count, for a region list view model, by overriding
 * two hooks of DqdmViewModel_2015. Each query passes SchoolDqdmHeadTwo, LevelNum, the
 * "regionfeitongji" source and false, so the page and the count share the same base filters.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.dqdm
{
    public class DqdmGongJianChaiFenViewModel_2015 : DqdmViewModel_2015
    {
        /// <summary>
        /// Passed as the first argument to every provider call in this class.
        /// </summary>
        public string SchoolDqdmHeadTwo { get; set; }

        /// <summary>
        /// A search by code or name, or by first character, narrows the list. Otherwise every
        /// region under SchoolDqdmHeadTwo is paged. Both queries use the "regionfeitongji" source.
        /// </summary>
        protected override ObservableCollection<ModelRegionInfo> GetModelRegionInfo(int rowIndex, string strSortColumn, string strOrder)
        {
            ObservableCollection<ModelRegionInfo> ls;

            IDALRegion provider = DALResolver.Instance.Resolve<IDALRegion>();
            if (!string.IsNullOrEmpty(SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(SearchedFirstChar))
            {
                ls = provider.SelectDQDMOrDQMCOrFirstCharStartWith(SchoolDqdmHeadTwo, SearchedDQDMOrDQMC, SearchedFirstChar, rowIndex, PageSize, strSortColumn, strOrder, false, "regionfeitongji", LevelNum);
            }
            else
            {
                ls = provider.SelectAll(SchoolDqdmHeadTwo, rowIndex, PageSize, strSortColumn, strOrder, false, "regionfeitongji", LevelNum);
            }
            return ls;

        }

        protected override void GetRegionSourceCount()
        {
            IDALRegion provider = DALResolver.Instance.Resolve<IDALRegion>();
            if (provider != null)
            {
                // Count takes both search fields even when they are empty. If no provider
                // resolves, RegionSourceCount keeps its previous value.
                RegionSourceCount = provider.Count(SchoolDqdmHeadTwo, SearchedDQDMOrDQMC, SearchedFirstChar, false, "regionfeitongji", LevelNum);
            }
        }

    }

}
