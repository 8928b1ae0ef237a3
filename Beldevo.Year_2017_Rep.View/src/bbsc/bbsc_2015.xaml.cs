/*
 * Hosts the ucJZSC and ucDBSC controls in one MDI child window and stops the window from closing
 * while either is busy. Two Closing handlers are attached. Each one cancels the close and shows a
 * message when its own control's view model has IsLoadingZBVisible set. On load, both controls get
 * this window's Container, and the tab control opens at the index held in the static
 * ViewModelKuaiSuDaoHang.intTabNum.
 */
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.View.dbsc;
using IxvoLia.Configuration;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.dqdm;
namespace Beldevo.Year_2017_Rep.View.bbsc
{
    /// <summary>
    /// bbsc.xaml 的交互逻辑
    /// </summary>
    public partial class bbsc_2015 : WPF.MDI.MdiChild
    {
        public bbsc_2015()
        {
            InitializeComponent();
            // Both handlers run on every close attempt and each checks only its own control, so
            // either one alone can cancel the close.
            this.Closing += new RoutedEventHandler(jzsc_2015_Closing);
            this.Closing += new RoutedEventHandler(dbsc_2015_Closing);
        }
        void jzsc_2015_Closing(object sender, RoutedEventArgs e)
        {
            // Cancel is set through the MDI-specific ClosingEventArgs, because the plain
            // RoutedEventArgs signature has no Cancel member.
            WPF.MDI.ClosingEventArgs et = e as WPF.MDI.ClosingEventArgs;
            if (ucJZSC.ViewModel.IsLoadingZBVisible)
            {
                MessageBox.Show("请先取消任务");
                et.Cancel = true;
            }
        }
        void dbsc_2015_Closing(object sender, RoutedEventArgs e)
        {
            WPF.MDI.ClosingEventArgs et = e as WPF.MDI.ClosingEventArgs;
            if (ucDBSC.ViewModel.IsLoadingZBVisible)
            {
                MessageBox.Show("请先取消任务");
                et.Cancel = true;
            }
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "报表生成";
            // Both controls receive the same Container value that this window reports at load
            // time.
            ucDBSC.Container = this.Container;
            ucJZSC.Container = this.Container; 

            // The opening tab comes from a static field, so it is whatever value was last stored
            // there.
            TabInfo.SelectedIndex = Beldevo.Year_2017_Rep.View.ksdh.ViewModelKuaiSuDaoHang.intTabNum;

        }
    }
}
