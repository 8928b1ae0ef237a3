/*
 * MDI child window that owns a DataBackupManageViewModel as its data context, sets its title when
 * loaded, and passes its own Unload call on to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
namespace IxvoLia.View.DataBackupManage
{
    /// <summary>
    /// nfsjbgl_2015.xaml 的交互逻辑
    /// </summary>
    public partial class nfsjbgl_2015 : MdiChild
    {
        DataBackupManageViewModel _viewModel;

        public nfsjbgl_2015()
        {
            this.InitializeComponent();
            _viewModel = new DataBackupManageViewModel();

            this.DataContext = _viewModel;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "年份数据";
        }
        /// <summary>
        /// Not wired to a window event here; callers must invoke it explicitly so the view model's
        /// Unload runs.
        /// </summary>
        public void Unload()
        {
            _viewModel.Unload();
        }


    }
}
