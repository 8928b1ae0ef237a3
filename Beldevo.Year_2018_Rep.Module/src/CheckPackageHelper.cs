/*
 * Checks a downloaded code package before import. It takes a code from the package file name and
 * asks the region data layer how many imports exist for that code. When there are none, it warns
 * the user on the UI thread and returns false.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.Unity;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.Module
{
    /// <summary>
    /// 代码包验证工具类
    /// </summary>
    public class CheckPackageHelper
    {
        /// <summary>
        /// con is used only to find the owner window of the message box. global is passed straight
        /// through to CountImport.
        /// </summary>
        public static bool CheckPackage(string zipPackagePath, UserControl con = null,bool global = true)
        {
            string dlsitem;
            IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
            try
            {
                FileInfo finfo = new FileInfo(zipPackagePath);
                // The code is the second underscore-separated part of the file name, so
                // "a_42_b.zip" gives "42". A name with no underscore throws here, and the catch
                // returns false.
                dlsitem = finfo.Name.Split('_')[1];
            
                    //获取已经下发的代码包的数量
                    int number = dal.CountImport(dlsitem, global);
                    if (number == 0)
                    {
                        Action action = () =>
                        {
                            if(con!=null)
                            {
                                var win = IxvoLia.Unity.FindParent.FindVisualParent<Window>(con);
                                MessageBox.Show(win, "代码包不完整，请重新下载代码包进行操作。", "提示");
                            }
                            else
                            {
                                MessageBox.Show("代码包不完整，请重新下载代码包进行操作。", "提示");
                            }
                        };
                        
                        // Dispatcher.Invoke runs the message box on the UI thread and blocks until
                        // the box is dismissed, so this method can be called from a worker thread.
                        Application.Current.Dispatcher.Invoke(action);
                    }
                    return (number >= 1);
            }
            catch (Exception)
            {
                return false;
            }
           
        }
    }
}
