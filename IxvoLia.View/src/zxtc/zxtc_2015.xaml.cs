/*
 * MDI child window whose title is set when it loads. OK calls Login on the shared
 * UserContext.Instance, and Cancel closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.Unity;

namespace IxvoLia.View.zxtc
{
    /// <summary>
    /// zxtc_2015.xaml 的交互逻辑
    /// </summary>
    public partial class zxtc_2015 : WPF.MDI.MdiChild
    {
        public zxtc_2015()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "注销退出";
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            UserContext uc = UserContext.Instance;
            // This handler leaves the window open; only Cancel's handler closes it.
            uc.Login();

        }

      

        #region 取消
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            
            this.Close();
        }  
        #endregion
    }
}
