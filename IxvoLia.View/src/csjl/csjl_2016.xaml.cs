/*
 * MDI child window bound to a PacketDownloadViewModel. Once loaded, it asks the view model to
 * check the FTP connection, and each tab change asks it to load data for the selected tab's header
 * text.
 */
using System.Windows;
using System.Windows.Controls;
using IxvoLia.CustomControl;
using IxvoLia.View.csjl.model;

namespace IxvoLia.View.csjl
{
    /// <summary>
    /// csjl_2016.xaml 的交互逻辑
    /// </summary>
    public partial class csjl_2016 : WPF.MDI.MdiChild
    {
        PacketDownloadViewModel viewModel;
        public csjl_2016()
        {
            this.InitializeComponent();
            viewModel = new PacketDownloadViewModel();
            Loaded += new RoutedEventHandler(csjl_2016_Loaded);
            DataContext = viewModel;
        }

        void csjl_2016_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel.CheckFtp();
        }

        /// <summary>
        /// tab切换进行数据初始化
        /// </summary>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabItem tab = tabControl.SelectedItem as TabItem;
            // The header's text is the key that initData receives.
            viewModel.initData(tab.Header.ToString());
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops the bubbling SelectionChanged from reaching handlers
            // on ancestor controls, such as a TabControl's SelectionChanged.
            e.Handled = true;
        }
    }
}
