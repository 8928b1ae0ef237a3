/*
 * Counts unsaved validation results for one DQDM by calling GetCount(DQDM, false, 3). When the
 * count is above zero, it opens a modal window for them in the given MDI container and returns
 * true; otherwise it opens nothing and returns false.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Jblrzt;

namespace Beldevo.Year_2017_Rep.View.jbjyzt
{
    /// <summary>
    /// jbjyzt_2015界面用到的工具类
    /// </summary>
    public class jbjyztHelper
    {
        #region 判断是否存在未保存的效验
        /// <summary>
        /// 判断是否存在未保存的效验
        /// 如果存在，则打开jbjyzt_2015界面
        /// </summary>
        /// <param name="pMdiContainer"></param>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public static bool HasTempData(WPF.MDI.MdiContainer pMdiContainer, string DQDM)
        {
            bool result = false;

            //1：获取"未保存的校验结果"的数量
            IDALJblrzt bll = DALResolver.Instance.Resolve<IDALJblrzt>();
            int t= bll.GetCount(DQDM, false, 3);

            //2：如果存在，则打开界面
            if (t > 0)
            {
                result = true;
                 // The 2017 edition's window of unverified data (the 2015 jbjyzt_2015).
                 UnverifiedData.UnverifiedDataWindow w = new UnverifiedData.UnverifiedDataWindow();
                // RegionCode is set before the window joins the container, so it already has DQDM
                // when shown.
                w.IsModal = true;
                w.RegionCode = DQDM;
                pMdiContainer.Children.Add(w);
            }
            return result;
        }
        #endregion
    }
}
