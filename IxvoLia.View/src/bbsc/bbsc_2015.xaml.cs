/*
 * MDI window that hosts two report-generation controls, ucJZSC and ucDBSC. Closing is refused
 * while either control shows its loading flag. On load, the window passes its Container to both
 * controls and selects the tab index stored in a static field of the quick navigation view model.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibCollection;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using IxvoLia.Unity;

namespace IxvoLia.View.bbsc
{
    /// <summary>
    /// bbsc_2015.xaml 的交互逻辑
    /// </summary>
    public partial class bbsc_2015 : WPF.MDI.MdiChild
    {
        public bbsc_2015()
        {
            this.InitializeComponent();

            // Both handlers run on every close, so when both controls are busy the user sees two
            // messages.
            this.Closing += new RoutedEventHandler(jzsc_2015_Closing);
            this.Closing += new RoutedEventHandler(dbsc_2015_Closing);
        }

        void jzsc_2015_Closing(object sender, RoutedEventArgs e)
        {
            // The event args are cast with as, so the handler relies on Closing always delivering
            // ClosingEventArgs.
            WPF.MDI.ClosingEventArgs closingArgs = e as WPF.MDI.ClosingEventArgs;
            if (ucJZSC.ViewModel.IsLoadingZBVisible)
            {
                MessageBox.Show("请先取消任务");
                closingArgs.Cancel = true;
            }
        }

        void dbsc_2015_Closing(object sender, RoutedEventArgs e)
        {
            WPF.MDI.ClosingEventArgs closingArgs = e as WPF.MDI.ClosingEventArgs;
            if (ucDBSC.ViewModel.IsLoadingZBVisible)
            {
                MessageBox.Show("请先取消任务");
                closingArgs.Cancel = true;
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "报表生成";

            ucDBSC.Container = this.Container;
            ucJZSC.Container = this.Container;

            // The tab comes from the static intTabNum, so the window opens on the tab chosen from
            // quick navigation.
            TabInfo.SelectedIndex = View.ksdh.ViewModelKuaiSuDaoHang.intTabNum;
        }
    }
}
