/*
 * Hosts the quick-navigation icon list. The constructor gives the control its own
 * ViewModelKuaiSuDaoHang and sizes the list from the primary screen. The Loaded and Unloaded
 * events forward to that view model's Loaded and Unloaded, and any exception is logged rather than
 * rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using log4net;

// Written for 004 from the 023 twin (Beldevo.Module2015.ksdh.UC_ksdh): the quick-navigation icon list.
namespace Beldevo.Year_2017_Rep.View.ksdh
{
    /// <summary>
    /// UC_ksdh.xaml 的交互逻辑
    /// </summary>
    public partial class UC_ksdh : UserControl
    {
        private ILog log = LogManager.GetLogger(typeof(ViewModelKuaiSuDaoHang));
        public UC_ksdh()
        {
            InitializeComponent();
            this.DataContext = new ViewModelKuaiSuDaoHang();
            // The list takes 0.4 of the primary screen's width and 0.65 of its height, for example
            // 768 by 702 on a 1920 by 1080 display.
            ListViewImage.Width = SystemParameters.PrimaryScreenWidth * 0.4;
            ListViewImage.Height = SystemParameters.PrimaryScreenHeight * 0.65;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Both handlers cast the DataContext again at call time, so a DataContext replaced
            // after construction by something else makes the call throw, and that is logged.
            try
            {
                (this.DataContext as ViewModelKuaiSuDaoHang).Loaded();
            }
            catch (Exception ex)
            {
                log.Error("快速导航: 加载出错！| ex:" + ex.Message);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                (this.DataContext as ViewModelKuaiSuDaoHang).Unloaded();
            }
            catch (Exception ex)
            {
                log.Error("快速导航: 更新出错！| ex:" + ex.Message);
            }
        }
    }
}
