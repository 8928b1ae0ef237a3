/*
 * Logout window: OK resets cached comparison settings and calls UserContext.Instance.Login();
 * Cancel only closes this window.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View.jblr;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.zxtc
{
    /// <summary>
    /// 注销退出
    /// </summary>
    public partial class LogoutWindow : MdiChild
    {
        public LogoutWindow()
        {
            this.InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "注销退出";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ClearAppData();
            UserContext.Instance.Login();
        }

        /// <summary>
        /// Only comparSetting on the JTableDataCompar2014 singleton is reset, and it is nulled
        /// before Login is called.
        /// </summary>
        private void ClearAppData()
        {
            Beldevo.Year_2017_Rep.View.jblr.JTableDataCompar2014.Instance.comparSetting = null;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
