/*
 * MDI child for annual report editing that sets its title once loaded. When unloaded, it closes
 * the cover popup returned by AnnualReportAMDIFM.CreateCoverPopup.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.annualReportInCleanDisplay
{
    /// <summary>
    /// Interaction logic for annualReportInCleanDisplay.xaml
    /// </summary>
    public partial class annualReportInCleanDisplay : MdiChild
    {
        public annualReportInCleanDisplay()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "年报编辑";
        }

        public void Unload()
        {
            //如果弹出窗体是“新建封面弹出窗口”
            AnnualReportAMDIFM cover = AnnualReportAMDIFM.CreateCoverPopup();
            // A null result is skipped, so Close is called only on a window that was actually
            // returned.
            if (cover != null)
            {
                cover.Close();
            }

        }
    }
}
