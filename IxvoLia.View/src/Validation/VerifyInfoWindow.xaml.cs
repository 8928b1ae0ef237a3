/*
 * MDI child window whose constructor builds its XAML content and then attaches load and unload
 * handlers; the title is set when the window loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View.Validation
{
    /// <summary>
    /// VerifyInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyInfoWindow : WPF.MDI.MdiChild
    {
        public VerifyInfoWindow()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // The title is assigned on Loaded rather than in the constructor, and the unload
            // handler does nothing.
            this.Loaded+=new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "校验信息";
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
        }




    }
}
