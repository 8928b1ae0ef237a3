using IxvoLia.CustomControl;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;


namespace Beldevo.Year_2017_Rep.View.DatabaseBackup
{
    /// <summary>
    /// Interaction logic for DatabaseBackupView.xaml (the 2017 data backup window, made like 041's
    /// DataBackupView on its DatabaseBackupViewModel).
    /// </summary>
    public partial class DatabaseBackupView : MdiChild
    {
        /// <summary>
        /// Each window owns its own view model; nothing else shares it.
        /// </summary>
        private DatabaseBackupViewModel _viewModel;

        public DatabaseBackupView()
        {
            this.InitializeComponent();
            _viewModel = new DatabaseBackupViewModel();

            // Set after InitializeComponent so the XAML bindings resolve against this view model.
            this.DataContext = _viewModel;
            // Leaving the window cancels a running backup, as the view model tells the user.
            this.Unloaded += (s, e) => _viewModel.CommandOnUnloaded.Execute(null);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "数据备份";
        }

    }
}
