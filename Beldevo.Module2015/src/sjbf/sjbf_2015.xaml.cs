/*
 * Hosts the backup page in an MDI child window, creating its view model as the data context and
 * setting the window title once the window has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.sjbf
{
    /// <summary>
    /// sjbf_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjbf_2015 :  MdiChild
    {
        private sjbfViewModel_2015 _viewModel;
        public sjbf_2015()
        {
            InitializeComponent();                                                
            _viewModel = new sjbfViewModel_2015();
            DataContext = _viewModel;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "数据备份";
        }

    }
}
