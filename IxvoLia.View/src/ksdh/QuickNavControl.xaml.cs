/*
 * Quick-navigation control that creates its view model in the constructor and forwards Loaded and
 * Unloaded to it, logging rather than rethrowing any exception either call raises.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.View.ksdh.viewmodel;

namespace IxvoLia.View.ksdh
{
    /// <summary>
    /// QuickNavControl.xaml 的交互逻辑
    /// </summary>
    public partial class QuickNavControl : UserControl
    {
        /// <summary>
        /// The logger is named after the view model type, not this control.
        /// </summary>
        ILog log = log4net.LogManager.GetLogger(typeof(ViewModelKuaiSuDaoHang));
        public QuickNavControl()
        {
            InitializeComponent();
            this.DataContext = new ViewModelKuaiSuDaoHang();

            // Sizes the image list to 40% of the primary screen width and 65% of its height,
            // giving 768 by 702 pixels on a 1920 by 1080 screen.
            ListViewImage.Width = SystemParameters.PrimaryScreenWidth * 0.4;
            ListViewImage.Height = SystemParameters.PrimaryScreenHeight * 0.65;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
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
