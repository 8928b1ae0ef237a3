/*
 * Hosts the data backup screen as an MDI child window. The constructor builds the XAML controls
 * and binds a new DataBackupViewModel as the data context, and the Loaded handler sets the window
 * title.
 */
using IxvoLia.CustomControl;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;


namespace IxvoLia.View.DataBackup
{
    /// <summary>
    /// Interaction logic for DataBackupView.xaml
    /// </summary>
    public partial class DataBackupView : MdiChild
    {
        private DataBackupViewModel _viewModel;

        public DataBackupView()
        {
            this.InitializeComponent();
            _viewModel = new DataBackupViewModel();

            this.DataContext = _viewModel;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "数据备份";
        }

    }
}
