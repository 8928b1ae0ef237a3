/*
 * Counts the temporarily saved records for the logged-in account's DQDM. If there are any, it
 * opens a modal jbjyzt_2015 window in the given MDI container and reports whether it did so.
 */
using WPF.MDI;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Jblrzt;
using Beldevo.Configuration;

namespace Beldevo.Module2015.jbjyzt
{
    public class jbjyztHelper
    {
        /// <summary>
        /// 系统登录后检查是否有暂存数据，有则自动打开该窗口
        /// </summary>
        public static bool HasTempData(MdiContainer pMdiContainer)
        {
            // The result stays false, and no window is created, when the count is zero or
            // negative.
            bool result = false;
            IDALJblrzt dalObj = DALResolver.Instance.Resolve<IDALJblrzt>();
            int tempCount = dalObj.GetCount(UserContext.Instance.Account.DQDM, false, 3);

            //有暂存数据则打开窗口
            if (tempCount > 0)
            {
                result = true;
                jbjyzt_2015 win = new jbjyzt_2015();
                win.IsModal = true;
                pMdiContainer.Children.Add(win);
            }
            return result;
        }
    }
}
