/*
 * Lets the user pick a package file, checks it through PackageHelper against one
 * IndexWindowViewModel bound as DataContext, and passes the chosen reporting target to whoever
 * subscribed to OnReporterSelectedHandler. On load, a configured package path is checked straight
 * away on the UI thread. A file picked in the dialog is checked on a background task while the
 * loading overlay is shown. The report button asks the helper for a JTableSetting built from the
 * view model and raises the event only when one comes back.
 */
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using Microsoft.Win32;
using System;

namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// IndexWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IndexWindow : WPF.MDI.MdiChild
    {
        /// <summary>
        /// 选择填报对象的回调方法
        /// (object sender, JTableSetting setting) 当setting为null时表示重新选择文件路径
        /// </summary>
        public event Action<object, JTableSetting> OnReporterSelectedHandler;
        IndexWindowViewModel viewModel;
        PackageHelper helper;
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(IndexWindow));
        public IndexWindow()
        {
            InitializeComponent();
            // The helper and view model live as long as the window, so every check and the later
            // Selected call work on the same view model state.
            helper = new PackageHelper();
            viewModel = new IndexWindowViewModel();
            this.DataContext = viewModel;
            this.Loaded += IndexWindow_Loaded;
        }

        private void IndexWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only an existing file at the configured path is used; a missing or empty setting
            // makes File.Exists false and leaves the path for the user to pick.
            string packagePath = App.Config["packagepath"];
            if (System.IO.File.Exists(packagePath))
            {
                viewModel.PackageFilePath = packagePath;
                helper.CheckFileName(packagePath, viewModel);
            }
        }

        /// <summary>
        /// 选择文件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelector_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SelectFile();
        }

        public void SelectFile()
        {
            OpenFileDialog fl = new OpenFileDialog();
            bool? result = fl.ShowDialog();
            // True only when the dialog returned true; cancelling yields false, and the path stays
            // unchanged.
            if (result.GetValueOrDefault() && result.HasValue)
            {
                viewModel.PackageFilePath = fl.FileName;
                viewModel.LoadingVisible = System.Windows.Visibility.Visible;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Reads the path back from the view model, which was set just above before
                        // the task started.
                        helper.CheckFileName(viewModel.PackageFilePath, viewModel);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        System.Windows.MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Runs whether the check succeeded or threw, so the overlay is hidden
                        // again in both cases.
                        viewModel.LoadingVisible = System.Windows.Visibility.Collapsed;
                    }
                });
            }
        }

        /// <summary>
        /// 选中上报对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var setting = helper.Selected(viewModel);
            // A null setting from Selected stops here, so this button only raises the event with a
            // non-null setting.
            if (OnReporterSelectedHandler != null && setting != null)
                OnReporterSelectedHandler(this, setting);
        }
    }
}
