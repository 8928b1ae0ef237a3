/*
 * MDI child that holds three comparison controls and, on load, gives each one its own MDI
 * container so their dialogs and result windows open inside it.
 */
using IxvoLia.Configuration;
using IxvoLia.Model;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Common;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.View.GuoLuTables;
using WPF.MDI;

namespace IxvoLia.View.ReportComparison
{
    /// <summary>
    /// ReportComparisonView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportComparisonView : MdiChild
    {
        public ReportComparisonView()
        {
            this.InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            glbdbCtrl.Container = this.Container;
            zbdbCtrl.Container = this.Container;
            jbdbCtrl.Container = this.Container;
        }


    }
}
