/*
 * An MDI child window that, on load, sets its title, gives its MDI container to two embedded
 * report controls and opens the tab chosen by a shared static value.
 */
using Beldevo.Module2015.SingleTableReport;
using Beldevo.Module2015.ReportTables;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.ReportGeneration
{
    /// <summary>
    /// ReportGenerationForm.xaml 的交互逻辑
    /// </summary>
    public partial class ReportGenerationForm : MdiChild
    {
        public ReportGenerationForm()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "报表生成";

            SingleTableControl.Container = this.Container;
            AggregateControl.Container = this.Container;

            // The tab index is read from a static field of another view model, so the window opens
            // on whatever tab that field held at load time.
            TabInfo.SelectedIndex = ksdh.ViewModelKuaiSuDaoHang.intTabNum;
        }
    }
}
