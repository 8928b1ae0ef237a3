/*
 * Shows WinReceiveMessage as a child window of a WPF.MDI container, with its XAML bound to the
 * view model given to the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.jspldr
{
    /// <summary>
    /// WinReceiveMessage.xaml 的交互逻辑
    /// </summary>
    public partial class WinReceiveMessage : MdiChild
    {
        public WinReceiveMessage(WinReceiveMessageViewModel model)
        {
            InitializeComponent();
            this.DataContext = model;
        }
    }
}
