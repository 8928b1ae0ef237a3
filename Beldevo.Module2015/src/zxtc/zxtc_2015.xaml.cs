/*
 * Shows a small MDI child window that sets its title on load. Its OK button calls Login on the
 * shared UserContext, and its Cancel button closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Beldevo.Configuration;
using WPF.MDI;

namespace Beldevo.Module2015.zxtc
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

        #region 事件
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "注销退出";
        }

        /// <summary>
        /// 点击确定按钮时的事件响应方法，继续执行登录操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The window is not closed here; what happens to the session is left to
            // UserContext.Login.
            UserContext.Instance.Login();
        }

        /// <summary>
        /// 点击取消按钮时的事件响应方法，关闭当前窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
