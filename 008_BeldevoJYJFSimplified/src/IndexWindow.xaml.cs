/*
 * Lets the user pick a package file and turns that pick into a JTableSetting for whoever listens
 * to OnReporterSelectedHandler. The constructor creates one PackageHelper and one
 * IndexWindowViewModel, and every later step shares them. The view model is also the DataContext,
 * so changes the helper makes to it reach the bound controls. On load, the configured package path
 * is checked at once, and SelectFile repeats the check for a file chosen in a dialog.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.Model.Account;
using IxvoLia.Model.Schedule;
using log4net;
using IxvoLia.JTableLibUnity.Model;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// IndexWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IndexWindow :MdiChild
    {
        private ILog log = LogManager.GetLogger(typeof(IndexWindow));
        private IndexWindowViewModel viewModel;
        /// <summary>
        /// 选择包
        /// </summary>
        private PackageHelper helper;
        /// <summary>
        /// 选定填报表格
        /// </summary>
        public event Action<object, JTableSetting> OnReporterSelectedHandler;

        public IndexWindow()
        {
            InitializeComponent();
            helper = new PackageHelper();
            viewModel = new IndexWindowViewModel();
            DataContext = viewModel;
            this.Loaded += IndexWindow_Loaded;
        }

        private void IndexWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Only a file that exists on the configured path is used; otherwise the window opens
            // empty and the user must choose a file. Unlike SelectFile, this check runs on the UI
            // thread and does not show the loading overlay.
            var packageFile = App.Config["packagepath"];
            if (File.Exists(packageFile))
            {
                viewModel.PackageFilePath = packageFile;
                helper.CheckFileName(packageFile, viewModel);

            }
        }
        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelector_Click(object sender, RoutedEventArgs e)
        {
            SelectFile();
        }
        public void SelectFile()
        {
            var dialog = new OpenFileDialog();
            var ret = dialog.ShowDialog();
            // Proceeds only when the dialog was confirmed; a cancel gives false and a missing
            // result gives null, and both are skipped.
            if (ret.GetValueOrDefault() == true && ret.HasValue)
            {
                viewModel.PackageFilePath = dialog.FileName;

                viewModel.LoadingVisible = Visibility.Visible;
                // The check runs off the UI thread so the loading overlay can show; the overlay is
                // hidden once the check ends, and a failure is logged and shown.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        helper.CheckFileName(viewModel.PackageFilePath, viewModel);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        viewModel.LoadingVisible = Visibility.Collapsed;
                    }
                });
            }
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // The helper reads the selection from the shared view model that the last
            // CheckFileName call worked on.
            JTableSetting setting = helper.Selected(viewModel);
            // The event fires only with a non-null setting and at least one subscriber, so a null
            // from Selected does nothing.
            if (OnReporterSelectedHandler != null
                && setting != null)
            {
                OnReporterSelectedHandler.Invoke(this, setting);
            }
        }

    }
}
