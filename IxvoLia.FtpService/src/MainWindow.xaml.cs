/*
 * An MDI child window that builds its view model and binds it as the data context; when a list
 * view's selection handler fires on a mouse event, it asks the view model to enter the chosen
 * folder. Also declares the listing-style enum.
 */
using System.Windows.Controls;
using System.Windows;
using WPF.MDI;
using System.Windows.Input;

namespace IxvoLia.FtpService
{
    /// <summary>
    /// 目录类型
    /// </summary>
    public enum FileListStyle
    {
        UnixStyle,
        WindowsStyle,
        Unknown
    }

    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>

    public partial class MainWindow : MdiChild
    {
        FtpServiceViewModel ViewModel;
        public MainWindow()
        {
            InitializeComponent();
            ViewModel = new FtpServiceViewModel();
            DataContext = ViewModel;
        }

        /// <summary>
        /// 双击
        /// </summary>
        private void lv_SelectionChanged(object sender, MouseButtonEventArgs e)
        {
            ListView lv = sender as ListView;
            // Quietly ignores non-ListView senders and empty or non-FileStruct selections.
            if (lv == null || !(lv.SelectedItem is FileStruct))
            {
                return;
            }
            FileStruct content = (FileStruct)(lv).SelectedItem;
            // Plain files are ignored; only directories trigger traversal, passed by name.
            if (content.IsDirectory)
            {
                ViewModel.TraverseFolder(content.Name);
            }
        }
    }
}
