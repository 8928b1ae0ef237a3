/*
 * Shows the base-table versus previous-year comparison as an MDI child window; the only behaviour
 * here is setting its title once it loads.
 */
using IxvoLia.JTableLibUnity;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Module;
using IxvoLia.Unity;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.JTableLib;

namespace Beldevo.Module2015.jbysnsjdb
{
    /// <summary>
    /// 基表与上年数据对比
    /// </summary>
    public partial class JbysnsjdbWindowDialog : MdiChild
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public JbysnsjdbWindowDialog()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Set on every Loaded event, so it replaces any title given before the window is
            // shown.
            this.Title = "基表与上年数据对比";
        }
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
