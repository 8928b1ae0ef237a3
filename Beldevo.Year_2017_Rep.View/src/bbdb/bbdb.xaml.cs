/*
 * Hosts three child controls inside an MDI child window. Once the window has loaded, it gives each
 * of the three controls the same MDI container that this window belongs to, so all of them work
 * against one shared container.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.bbdb
{
    /// <summary>
    /// bbdb.xaml 的交互逻辑
    /// </summary>
    public partial class bbdb : WPF.MDI.MdiChild
    {
        public bbdb()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 布局控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            glbdbCtrl.Container = this.Container;
            zbdbCtrl.Container = this.Container;
            jbdbCtrl.Container = this.Container;        
        }      
    }
}
